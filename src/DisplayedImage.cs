/*
 * In Awake, uses the second gameNavDisplay sprite when GlobalVars.isPlatform is "Switch";
 * otherwise the Image keeps its assigned sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayedImage : MonoBehaviour
{
    public Sprite[] gameNavDisplay;
    private Image thisImg;

    public void Awake()
    {
        thisImg = GetComponent<Image>();

        if(GlobalVars.isPlatform == "Switch")
        {
            thisImg.sprite = gameNavDisplay[1];
        }
    }
}
