using UnityEngine;
using UnityEngine.UI;

// On each sound button of the menu: shows whether its setting is on or off
public class SoundOptions : MonoBehaviour
{
    [Tooltip("Enabled for the music button, disabled for the sound effects button")]
    public bool isMusicOption;
    public Sprite onSprite;
    public Sprite offSprite;
    private Image thisImage;

    private void Awake()
    {
        thisImage = GetComponent<Image>();
    }

    private void Start()
    {
        updateSprite();
    }

    public void updateSprite()
    {
        bool isEnabled = isMusicOption ? GlobalVars.isBGMEnabled : GlobalVars.isSFXEnabled;

        if (isEnabled)
        {
            thisImage.sprite = onSprite;
        } else {
            thisImage.sprite = offSprite;
        }
    }
}
