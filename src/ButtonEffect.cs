/*
 * Gives the button a hover look: pointer enter darkens the attached Image and lightens btn_text,
 * and pointer exit restores a white background with dark text. Every color keeps alpha 200, and
 * thisImage is only set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonEffect : MonoBehaviour
{
    public Text btn_text;
    private Image thisImage;

    private void Start()
    {
        thisImage = GetComponent<Image>();
    }

    public void OnMouseEnter()
    {
        HoverEffect();
    }

    public void OnMouseExit()
    {
        UnselectEffect();
    }
    
    public void HoverEffect()
    {
        thisImage.color = new Color32(0, 0, 0, 200);
        btn_text.color = new Color32(250, 250, 250, 200);
    }

    public void UnselectEffect()
    {
        thisImage.color = new Color32(255, 255, 255, 200);
        btn_text.color = new Color32(50, 50, 50, 200);
    }
}
