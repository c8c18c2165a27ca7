/*
 * Holds per-level inspector data; isUnlocked starts true and the int fields default to zero.
 */
using UnityEngine;

public class LevelProperties : MonoBehaviour
{
    public int worldRef;
    public int levelID;
    public int foundObjects;
    public int unlockRequirement;
    public bool isUnlocked = true;
}
