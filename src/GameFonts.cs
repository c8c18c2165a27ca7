/*
 * Holds a TextMeshPro font asset array assigned in the Inspector, for other scripts to read.
 */
using TMPro;
using UnityEngine;

public class GameFonts : MonoBehaviour
{
    public TMP_FontAsset[] gameFontsTMP;
   
}
