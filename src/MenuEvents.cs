/*
 * Runs the main menu: a 1-based menuIndex picks which of the three options shows its hover effect,
 * and buttons turn UI input off before starting a scene change through GoToScene. The language
 * panel marks the saved language as chosen by material and height. Sound toggles and leaving the
 * language panel write settings through the Storage object's GlobalVars, which Awake finds by name
 * unless designerMode is on. UpdateLanguage, called from Awake, fills the three option labels from
 * GlobalVars.language.
 */
using UnityEngine;
using UnityEngine.UI;

// Main menu events: options, language panel, sound switches and localization
public class MenuEvents : MonoBehaviour
{
    public GoToScene goToScript;

    [Header("Navigation variables")]
    [Tooltip("1=Start, 2=Language, 3=Exit (Switch has no Exit)")]
    public int menuIndex = 1;
    public ButtonEffect[] menuOptions;
    [Tooltip("men=Main menu, lang=Language panel")]
    public string subsceneName = "men";
    /// <summary>
    /// Every option that leaves the menu clears this before its transition starts.
    /// </summary>
    public bool isUIEnabled = true;
    public Animator cameraAnim;

    [Header("Language References")]
    public string langID;
    [Tooltip("ES, EN, CHS, CHT, JP, KR, RU, PT, DE, FR, IT")]
    public GameObject[] langOptionGOs;

    [Tooltip("Shown once the base game is complete")]
    public GameObject creditsBtnGO;

    [Header("Sound Buttons")]
    public GameObject soundBtnGO;
    public GameObject musicBtnGO;

    [Header("Audio")]
    public MusicPlayer BGMPlayerScript;
    public AudioSource sfxSource;
    public AudioClip[] gameSFX;

    [Header("Game storage")]
    public GameObject storageGO;
    public GlobalVars storageScript;

    [Tooltip("Enable it to play directly levels and test out stuff :3, Disable on production release")]
    public bool designerMode = false;

    [Header("Localization")]
    public Text startText;
    public Text languageText;
    public Text exitText;

    private void Awake()
    {
        // In designer mode Storage is not looked up; SaveSettings checks the same flag, so it
        // never reaches storageScript in that mode.
        if (!designerMode) {
            storageGO = GameObject.Find("Storage");
            storageScript = storageGO.GetComponent<GlobalVars>();
        }

        // The credits button shows only after the base game is complete.
        creditsBtnGO.SetActive(GlobalVars.hasCompletedBaseGame);
        UpdateLanguage();
    }

    public void CheckIndexPosition()
    {
        // With menuIndex 2, index 1 (Language) gets the hover effect and Start and Exit are
        // unselected; a menuIndex outside 1 to the option count unselects them all.
        for (int i = 0; i < menuOptions.Length; i++) {
            if (i == menuIndex - 1) {
                menuOptions[i].HoverEffect();
            } else {
                menuOptions[i].UnselectEffect();
            }
        }
    }

    /// <summary>
    /// Only LANGUAGE and MENU do anything; any other string leaves the camera and subsceneName as
    /// they are.
    /// </summary>
    public void transitionateToScene(string subscene)
    {
        if (subscene == "LANGUAGE") {
            cameraAnim.SetTrigger("ToLanguage");
            subsceneName = "lang";
        }

        if (subscene == "MENU") {
            cameraAnim.SetTrigger("ToMenu");
            subsceneName = "men";
            SaveSettings();     // Leaving the language panel keeps the choice
        }
    }

    public void StartOption()
    {
        isUIEnabled = false;
        // The music is stopped with a 1-second timing, while the scene transition gets 2 seconds.
        BGMPlayerScript.StopBGMTimed(1f);
        StartCoroutine(goToScript.transitionate("SCENE", "LevelSelect", 2f));
    }

    public void ExitOption()
    {
        isUIEnabled = false;
        // QUIT carries no scene name.
        StartCoroutine(goToScript.transitionate("QUIT", "", 2f));
    }

    public void ShowCredits()
    {
        isUIEnabled = false;
        StartCoroutine(goToScript.transitionate("SCENE", "Credits", 2f));
    }

    // Readies the language panel with the saved language as the chosen option
    public void LanguageOption()
    {
        for (int i = 0; i < langOptionGOs.Length; i++) {
            Materials_Options option = langOptionGOs[i].GetComponent<Materials_Options>();

            // The saved language's option becomes chosen: it gets material 2, rises to y 1.8, and
            // langIndex becomes its 1-based place, so with JP at index 4 langIndex is 5. If no
            // code matches, every option rests and langIndex keeps its value.
            if (option.optionID == GlobalVars.language) {
                option.languageOptionStatus = 2;
                option.meshRend.material = option.statusMaterials[2];
                option.objectTransform.position = new Vector3(option.objectTransform.position.x, 1.8f, option.objectTransform.position.z);
                GlobalVars.langIndex = i + 1;
            } else {
                RestOption(option);
            }
        }
    }

    public void UnselectLanguage()
    {
        for (int i = 0; i < langOptionGOs.Length; i++) {
            Materials_Options option = langOptionGOs[i].GetComponent<Materials_Options>();

            // Only the chosen option is reset; a hovered one keeps its status and material.
            if (option.languageOptionStatus == 2) {
                RestOption(option);
            }
        }
    }

    void RestOption(Materials_Options option)
    {
        option.languageOptionStatus = 0;
        option.meshRend.material = option.statusMaterials[0];
        // A resting option keeps its x and z and drops to y 0.
        option.objectTransform.position = new Vector3(option.objectTransform.position.x, 0f, option.objectTransform.position.z);
    }

    // After a language is chosen, the selection goes back to the menu option
    public void RepositionHolder()
    {
        CheckIndexPosition();
    }

    public void PlaySubmit()
    {
        if (GlobalVars.isSFXEnabled) {
            // gameSFX[0] is the submit sound and [1] the tap sound; nothing plays while SFX are
            // off.
            sfxSource.clip = gameSFX[0];
            sfxSource.Play();
        }
    }

    public void PlayTap()
    {
        if (GlobalVars.isSFXEnabled) {
            sfxSource.clip = gameSFX[1];
            sfxSource.Play();
        }
    }

    public void toggleSFXSound()
    {
        // Flips the SFX setting and saves it outside designer mode.
        GlobalVars.isSFXEnabled = !GlobalVars.isSFXEnabled;
        SaveSettings();
    }

    // Switched off, the MusicPlayer stops the music by itself
    public void toggleMusicSound()
    {
        GlobalVars.isBGMEnabled = !GlobalVars.isBGMEnabled;

        // Only switching the music on restarts it here.
        if (GlobalVars.isBGMEnabled) {
            BGMPlayerScript.PlayMusic();
        }

        SaveSettings();
    }

    void SaveSettings()
    {
        if (!designerMode) {
            storageScript.SaveData();
        }
    }

    public void UpdateLanguage()
    {
        // Each known code sets all three labels; any other code leaves the labels as they were.
        if (GlobalVars.language == "EN") {
            startText.text = "Start";
            languageText.text = "Language";
            exitText.text = "Exit";
        }

        if (GlobalVars.language == "ES") {
            startText.text = "Jugar";
            languageText.text = "Idioma";
            exitText.text = "Salir";
        }

        if (GlobalVars.language == "JP") {
            startText.text = "スタート";
            languageText.text = "言語";
            exitText.text = "退出";
        }

        if (GlobalVars.language == "KR") {
            startText.text = "시작";
            languageText.text = "언어";
            exitText.text = "나가기";
        }

        if (GlobalVars.language == "RU") {
            startText.text = "Играть";
            languageText.text = "Язык";
            exitText.text = "Выход";
        }

        if (GlobalVars.language == "CHS") {
            startText.text = "开始";
            languageText.text = "语言";
            exitText.text = "退出";
        }

        if (GlobalVars.language == "CHT") {
            startText.text = "開始";
            languageText.text = "語言";
            exitText.text = "退出";
        }

        if (GlobalVars.language == "PT") {
            startText.text = "Jogar";
            languageText.text = "Idioma";
            exitText.text = "Sair";
        }

        if (GlobalVars.language == "DE") {
            startText.text = "Spielen";
            languageText.text = "Sprache";
            exitText.text = "Exit";
        }

        if (GlobalVars.language == "FR") {
            startText.text = "Jouer";
            languageText.text = "Langue";
            exitText.text = "Quitter ";
        }

        if (GlobalVars.language == "IT") {
            startText.text = "Gioca";
            languageText.text = "Lingua";
            exitText.text = "Esci";
        }
    }
}
