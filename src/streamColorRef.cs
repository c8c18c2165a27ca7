/*
 * Tints this object's Text or Image with the uiFontColor of the GameEvents component on the
 * GameObject named "GameEvents". References are gathered in Awake and the color is applied in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class streamColorRef : MonoBehaviour
{
    public bool isImage;
    public bool isText;

    private GameEvents gameEventsScript;
    private Text thisText;
    private Image thisImage;

    void Awake()
    {
        gameEventsScript = GameObject.Find("GameEvents").GetComponent<GameEvents>();

        if(isText)
        {
            thisText = GetComponent<Text>();
        }

        if(isImage)
        {
            thisImage = GetComponent<Image>();
        }
    }

    void Start()
    {
        if(isText)
        {
            thisText.color = gameEventsScript.uiFontColor;
        }

        // Both flags may be set at once; each applies on its own, and images end with
        // uiFontColor's RGB only.
        if(isImage)
        {
            thisImage.color = gameEventsScript.uiFontColor;

            //default image alpha to 0.5
            thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, 0.5f);
        }
    }
}
