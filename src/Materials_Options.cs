/*
 * Holds one menu language option's code, status and status materials, and in Awake caches its
 * MeshRenderer and Transform, which MenuEvents then uses to swap the material and move the option.
 */
using UnityEngine;

// On each language option of the menu
public class Materials_Options : MonoBehaviour
{
    public string optionID;     // The language code

    [Tooltip("0=At rest, 1=Hover, 2=Chosen")]
    public int languageOptionStatus;
    [Tooltip("Rest, hover and chosen materials")]
    public Material[] statusMaterials;

    [HideInInspector]
    public MeshRenderer meshRend;
    [HideInInspector]
    public Transform objectTransform;

    private void Awake()
    {
        meshRend = GetComponent<MeshRenderer>();
        objectTransform = GetComponent<Transform>();
    }
}
