/*
 * Holds one public isActive flag that can be set per object.
 */
using UnityEngine;

public class WorldEffect : MonoBehaviour
{

    public bool isActive;

    
}
