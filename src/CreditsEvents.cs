/*
 * Steps through a credits sequence and records that the base game has been completed. Update
 * reacts to titleIndex and isDisplaying, which are public and changed from outside. At indices 1
 * to 10 it writes one title and description pair, then clears isDisplaying so the text is written
 * only once per raise. At index 11 a first-time finish marks the game complete, re-enables input
 * and saves; in that same frame the next check sends the player back to the menu. The exit
 * controls only work for players who had already completed the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;


public class CreditsEvents : MonoBehaviour
{
    /// <summary>
    /// Runs the scene transition for BackToMenu.
    /// </summary>
    public GoToScene goToScript;

    [Header("Credit scene variables")]
    public TextMeshProUGUI titleTMP;
    public TextMeshProUGUI descriptionTMP;
    public int titleIndex = 0;
    public bool isDisplaying = false;
    public GameObject exitCanvas;
    public AudioSource musicPlayer;
    public Text escTxt;
    public Text exitTxt;

    [Header("Game storage")]
    public GameObject storageGO;

    public GlobalVars storageScript;

    [Tooltip("Enable it to play directly levels and test out stuff :3, Disable on production release")]
    public bool designerMode = false;

    

    void Awake()

	{	
        // When designerMode is on, Storage is not looked up and storageScript keeps any value set
        // in the Inspector.
        if (designerMode != true) {
        storageGO = GameObject.Find("Storage"); 
        storageScript = storageGO.GetComponent<GlobalVars>();


        }

        // The exit canvas only appears for players who have already finished the game. When
        // GlobalVars.isPlatform is "Switch", its hint reads "(B)".
        if (GlobalVars.hasCompletedBaseGame) {
            exitCanvas.SetActive(true);
            if (GlobalVars.isPlatform == "Switch") {
            escTxt.text = "(B)";
            }
        }

        if (GlobalVars.isBGMEnabled) {
            musicPlayer.Play();
        }


        // Sets the exit label in the saved language once, on load.
        UpdateLanguage();
		}

    // This is called on every credit rounds, this means that you will get notified if you have won the game.
	    void Update()
	{

        // Each step shows its text only while isDisplaying is true and then flips it to false.
        // Whatever raises isDisplaying again decides when the next index is shown.
        if (titleIndex == 1 && isDisplaying) {
            UpdateTitle("Produced by","Bright Lantern Games");
            isDisplaying = !isDisplaying;
        }

        if (titleIndex == 2 && isDisplaying) {
            UpdateTitle("Art Direction / VFX","Sam Porter");
            isDisplaying = !isDisplaying;
        }

        if (titleIndex == 3 && isDisplaying) {
            UpdateTitle("Lead Developer","Lee Walsh");
            isDisplaying = !isDisplaying;
        }    

        if (titleIndex == 4 && isDisplaying) {
            UpdateTitle("Concept Artist","Jo Baker");
            isDisplaying = !isDisplaying;
        } 

        if (titleIndex == 5 && isDisplaying) {
            UpdateTitle("3D Artist","Sam Porter");
            isDisplaying = !isDisplaying;
        } 

        if (titleIndex == 6 && isDisplaying) {
            UpdateTitle("Music by","KeyTuner");
            isDisplaying = !isDisplaying;
        } 

        if (titleIndex == 7 && isDisplaying) {
            UpdateTitle("Testers","Pat Green\nChris Hale\nDana Fox\nKim Lane\nRobin Shaw\nTerry Cole\nJamie Ross\nMorgan Price");
            isDisplaying = !isDisplaying;
        } 

        if (titleIndex == 8 && isDisplaying) {
            UpdateTitle("Special thanks to","Terry Ann Cole\nKim Lane\nRobin Shaw");
            isDisplaying = !isDisplaying;
        } 

        if (titleIndex == 9 && isDisplaying) {
            UpdateTitle("THANKS FOR PLAYING","All rights reserved to Bright Lantern Games S.L\nLicensed and published by Northwind Publishing Ltd.");
            isDisplaying = !isDisplaying;
        } 

        if (titleIndex == 10 && isDisplaying) {
            UpdateTitle("The adventure will continue...","");
            isDisplaying = !isDisplaying;
        } 

        // This has to run before the check below. In the same frame it sets hasCompletedBaseGame
        // to true, which lets the back-to-menu branch fire right after the save.
        if (titleIndex == 11 && GlobalVars.hasCompletedBaseGame == false) {
            
            Debug.Log("Game finished!");
            GlobalVars.hasCompletedBaseGame = true;
            GlobalVars.allInputDisabled = false;
            storageScript.SaveData();
        }  

        if (titleIndex == 11 && GlobalVars.hasCompletedBaseGame) {
            BackToMenu();
        }
        
        
        
        

        // Escape only exits after completion and not at index 11, where the return to the menu is
        // already underway.
        if (GlobalVars.hasCompletedBaseGame && Input.GetKeyDown(KeyCode.Escape) && titleIndex != 11) {
            BackToMenu();

        }

        if (GlobalVars.hasCompletedBaseGame) {
            if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick2Button0)) {
            // Button 0 exits only when GlobalVars.isPlatform is "Switch", matching the "(B)" hint
            // set in Awake.
            if (titleIndex != 11 && GlobalVars.isPlatform == "Switch") {
            BackToMenu();

        }
            }
        }
        
		}
        public void UpdateTitle (string titleText, string descriptionText) {
            titleTMP.text = titleText;
            descriptionTMP.text = descriptionText;

        }

        public void CheckClick () {
            Debug.Log("Clicked!");
        }

        public void BackToMenu () {
            // Starts the transition coroutine: a "SCENE" change to "Menu" with a 2-second
            // parameter.
            StartCoroutine(goToScript.transitionate("SCENE","Menu", 2f));
        
        }
        
        public void UpdateLanguage() {
            // Matches the stored language code against each string below. A code with no match
            // leaves exitTxt unchanged.
            if (GlobalVars.language == "EN") {
                exitTxt.text = "Exit";
            }

            if (GlobalVars.language == "ES") {
                exitTxt.text = "Salir";
            }

            if (GlobalVars.language == "JP") {
                exitTxt.text = "退出";
            }

            if (GlobalVars.language == "KR") {
                exitTxt.text = "나가기";
            }

            if (GlobalVars.language == "RU") {
                exitTxt.text = "Выход";
            }

            if (GlobalVars.language == "CHS") {
                exitTxt.text = "退出";
            }

            if (GlobalVars.language == "CHT") {
                exitTxt.text = "退出";
            }

            if (GlobalVars.language == "PT") {
                exitTxt.text = "Sair";
            }

            if (GlobalVars.language == "DE") {
                exitTxt.text = "Exit";
            }

            if (GlobalVars.language == "FR") {
                exitTxt.text = "Quitter ";
            }

            if (GlobalVars.language == "IT") {
                exitTxt.text = "Esci";
            }
        }
}
