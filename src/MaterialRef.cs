using UnityEngine;

// Helper script to call a material from the scene to then referenced in mutliple scripts.
public class MaterialRef : MonoBehaviour
{
    /// <summary>
    /// Hidden_Ref copies this into every material slot of a found object.
    /// </summary>
    public Material mat_gold;
    
}
