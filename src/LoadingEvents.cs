/*
 * Runs the loading screen. Awake finds the object named "Storage", takes its GlobalVars component
 * and records the platform as "Switch" or "PC". Start then loads the saved data, shows the
 * headphone hint in the loaded language and schedules GoToMenu three seconds later. GoToMenu loads
 * the Menu scene and keeps the storage object alive across the change. The platform must be set
 * first, because GlobalVars only reads and writes saves when it is "PC".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Mainly used for data loading, localization, and to state which platform the game is being played on

public class LoadingEvents : MonoBehaviour
{
    [Header("Game storage")]
    public GameObject storageGO;
    public GlobalVars storageScript;


    [Header("Localization")]
    public Text indicationText;

    /// <summary>
    /// Checked after the real platform test so that, when ticked, it overrides a "PC" result.
    /// </summary>
    public bool simulateSwitchPlatform;     //This is only for editor testing

    private void Awake()
    {
        storageGO = GameObject.Find("Storage");
        // GameObject.Find returns null when no "Storage" object exists, and this GetComponent call
        // then throws.
        storageScript = storageGO.GetComponent<GlobalVars>();

        if (Application.platform == RuntimePlatform.Switch)
        {
            GlobalVars.isPlatform = "Switch";
        } else {
            GlobalVars.isPlatform = "PC";
        }


        if (simulateSwitchPlatform == true)
        {
            GlobalVars.isPlatform = "Switch";
        }



        Debug.Log("Platform: " + GlobalVars.isPlatform);
    }

    private void Start()
    {
        // Runs before UpdateLanguage so the hint uses the saved language rather than the default
        // "EN".
        storageScript.LoadData();
        UpdateLanguage();
        
        // Invoke calls the method by name after three seconds, so renaming GoToMenu requires
        // changing this string.
        Invoke("GoToMenu", 3.0f);
    }

    public void GoToMenu()
    {
        if (GlobalVars.isPlatform == "PC")
        {
            if (SteamManager.Initialized)       //Meant to be used to activate the Steam Script, and not verifying if it was loaded
            {
                Debug.Log("Steam Initialized");
            } else {
                Debug.Log("Steam not initialized");
            }

            //If on PC
            SceneManager.LoadScene("Menu");
            // SceneManager.LoadScene completes at the end of the frame, so marking the storage
            // object afterwards still keeps it and its static state alive into the Menu scene.
            DontDestroyOnLoad(storageGO);
        } else {
            //if SWITCH
            SceneManager.LoadScene("Menu");
            DontDestroyOnLoad(storageGO);
        }
        
    }

    public void UpdateLanguage()
    {
        // Each code is tested separately. A language matching none of them leaves whatever text
        // the scene already had.
        if (GlobalVars.language == "EN")
        {
            indicationText.text = "Use headphones for the best experience";
        }

        if (GlobalVars.language == "ES")
        {
            indicationText.text = "Utiliza audifonos para una mejor experiencia";
        }

        if (GlobalVars.language == "JP")
        {
            indicationText.text = "イヤホンを使い最高のゲーム体験を得よう";
        }

        if (GlobalVars.language == "KR")
        {
            indicationText.text = "최상의 경험을 위해 헤드폰을 사용하세요.";
        }

        if (GlobalVars.language == "RU")
        {
            indicationText.text = "Рекомендуется использовать наушники";
        }

        if (GlobalVars.language == "CHS")
        {
            indicationText.text = "使用耳机获得最佳游戏体验";
        }

        if (GlobalVars.language == "CHT")
        {
            indicationText.text = "使用耳機獲得最佳遊戲體驗";
        }

        if (GlobalVars.language == "PT")
        {
            indicationText.text = "Usa fones de ouvido para uma melhor experiência";
        }

        if (GlobalVars.language == "DE")
        {
            indicationText.text = "Kopfhörer bieten dir das beste Erlebnis!";
        }

        if (GlobalVars.language == "FR")
        {
            indicationText.text = "Utilisez des écouteurs pour une meilleure expérience!";
        }

        if (GlobalVars.language == "IT")
        {
            indicationText.text = "Usa le cuffie per la migliore esperienza";
        }
    }
}
