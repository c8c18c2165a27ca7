/*
 * Turns gamepad and d-pad input into menu, language-picker and shop actions, choosing behaviour
 * from the active scene name that Start reads once. Start finds the scene's event script by object
 * name, and Update then polls buttons and axes every frame. Each direction fires only once per
 * press: a latch flag is set on the first frame the axis is pushed and cleared when the axis
 * returns to 0. Up and down go to InputUpRaw/InputDownRaw and left and right to
 * InputLeftRaw/InputRightRaw. These change an index and hand it to checkMenuBoundaries, which
 * wraps or clamps it and refreshes the matching UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class ControllerManager : MonoBehaviour
{

    // DPAD HORIZONTAL
    private bool isPressingDpadLeft;
    /// <summary>
    /// D-pad latch flags. A held direction triggers its action on the first frame only, and it
    /// cannot trigger again until the axis reads exactly 0.
    /// </summary>
    private bool isPressingDpadRight;
    /// <summary>
    /// Raw d-pad axes, re-read every frame. At full deflection they are -1 or 1, and the checks
    /// below compare against those limits.
    /// </summary>
    private float dpadHorizontalInput;

    // DPAD VERTICAL
    private bool isPressingDpadUp;
    private bool isPressingDpadDown;
    private float dpadVerticalInput;

    // VERTICAL 
    private float verticalInputRaw;
    /// <summary>
    /// verticalInputRaw is only read in the Menu scene, and horizontalInputRaw only while the shop
    /// is open. Because activeScene never changes after Start, each keeps its default 0 or its last
    /// value elsewhere.
    /// </summary>
    private float horizontalInputRaw;

    // LSTICK CONVERTION
    private bool isLeftStickUp;
    /// <summary>
    /// Left-stick latches, working like the d-pad ones. Any nonzero raw value counts as pressed,
    /// and only an exact 0 releases the latch.
    /// </summary>
    private bool isLeftStickDown;
    private bool isLeftStickLeft;
    private bool isLeftStickRight;

    // CONFIRM
    private bool isPressingConfirm;
    public MenuEvents menuEventsScript;
    public LevelSelectEvents levelSelectEventsScript;
    /// <summary>
    /// Set once in Start. Every scene check in Update and the Input*Raw helpers compares against
    /// this string.
    /// </summary>
    private string activeScene;
    public bool genericGameScene;




    // Start is called before the first frame update
    void Start()
    {

        // Detect the name of the scene
        activeScene = SceneManager.GetActiveScene().name;

        // Priority and initial setup, MENU SCENE ONLY
        if (activeScene == "Menu") {
        // Requires a GameObject named "MenuEvents" in the Menu scene. The menu starts on option 1,
        // and CheckIndexPosition is called so the highlight matches that index before any input
        // arrives.
        menuEventsScript = GameObject.Find("MenuEvents").GetComponent<MenuEvents>();
        menuEventsScript.menuIndex = 1;
        menuEventsScript.CheckIndexPosition();

        }

        // Setup for LevelSelect
        if (activeScene == "LevelSelect") {
        // Requires a GameObject named "LevelSelectEvents". Nothing else is set up here, so
        // shopIndex keeps whatever value that script holds.
        levelSelectEventsScript = GameObject.Find("LevelSelectEvents").GetComponent<LevelSelectEvents>();
        

        }

        
        // Runs in every scene, menu or not.
        if (GlobalVars.isPlatform == "Switch") {
        // Automatically Hide the cursor on Nintendo Switch platform
        Cursor.visible = false;
        
        
        }
        
        
        



    }

    // Update is called once per frame
    void Update()
    {

        // BACK: LEAVE LANGUAGE OPTION, or GO BACK IN LEVEL SELECT //
        if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick2Button0)) {

            // In the language subscene, button 0 leaves back to the main menu without confirming a
            // language.
            if ((activeScene == "Menu") && (menuEventsScript.subsceneName == "lang")) {
                menuEventsScript.transitionateToScene("MENU");
                menuEventsScript.CheckIndexPosition();
            }

            // USED TO GO BACK FROM WORLD SELECTION

            if ((activeScene == "LevelSelect") &&  GlobalVars.isInputEnabled &&  !GlobalVars.allInputDisabled) {

                // backIndex records how deep the level-select screen is: 2 means inside the world
                // dropdown, 1 means at world selection. The ==1 check comes before the ==2 check,
                // so a press at 2 only drops to 1. For example, the first press goes from 2 to 1
                // via BackToWorld, and a second press goes from 1 to 0 via BackToMenu.
                if (GlobalVars.backIndex == 1) { // GO BACK TO MENU FROM WORLD SELECTION
                levelSelectEventsScript.BackToMenu();
                GlobalVars.backIndex = 0; // Just in case
                
                }

                if (GlobalVars.backIndex == 2) { // GO BACK TO WORLD SELECTION DROPDOWN
                levelSelectEventsScript.BackToWorld();
                levelSelectEventsScript.PlayTap();
                GlobalVars.backIndex = 1;
                
                }
                Debug.Log("BackIndex= " + GlobalVars.backIndex);

            }


            

        }

        

        // MENU ACCEPT
        if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick2Button1)) { 
            Debug.Log("Pressed A");

           

            // ON THE MAIN MENU
            if (activeScene == "Menu" && menuEventsScript.isUIEnabled ) {

                 // CONFIRM LANGUAGE
        if (menuEventsScript.subsceneName == "lang") {
            // Raising the flag stops the "men" branch below from also acting on this same press if
            // the subscene has become "men" by then. The flag clears when the button is released,
            // in the GetKeyUp block further down.
            LangConfirm();
            isPressingConfirm = true;

        }
         

             // TO NAVIGATE ON THE BUTTONS 
             // ON NORMAL MAIN MENU
        if (menuEventsScript.subsceneName == "men" && !isPressingConfirm) {
            // menuIndex 1 starts the game, 2 opens the language picker and 3 exits. With the
            // Switch bounds of 1..2, index 3 cannot be reached by navigating.
            if (menuEventsScript.menuIndex == 1) {
                    menuEventsScript.StartOption();

                }

                if (menuEventsScript.menuIndex == 2) {
                    menuEventsScript.LanguageOption();
                    menuEventsScript.transitionateToScene("LANGUAGE");
                    Debug.Log("langIndex: " + GlobalVars.langIndex);
                   // Run on entering the picker so the option at the current langIndex gets the
                   // hover material and langID matches it.
                   LangNavigationCheck();
                    

                }

                if (menuEventsScript.menuIndex == 3) {
                    menuEventsScript.ExitOption();

                }


           


        }

        // END OF NORMAL MAIN MENU

                menuEventsScript.PlaySubmit();
 
            }

            // ON THE LEVEL SELECT SCENE // This only works on the shop
            if (activeScene == "LevelSelect" && !GlobalVars.isInputEnabled) {
                // The shop is treated as open while GlobalVars.isInputEnabled is false. In that
                // state shopIndex 2 closes the shop, and shopIndex 1 starts a purchase unless one
                // is already in progress.
                if (levelSelectEventsScript.shopIndex == 2) {
                    
                    levelSelectEventsScript.UIDisplay("CloseShop");
                    levelSelectEventsScript.PlaySubmit();
                    
                }

                // BUY OPTION
                if (levelSelectEventsScript.shopIndex == 1 && !GlobalVars.isPurchasing) {
                    levelSelectEventsScript.CheckPurchase();
                 
                }
            }



        }

        // Releasing the confirm button re-arms the main-menu branch blocked by isPressingConfirm.
        if (Input.GetKeyUp(KeyCode.Joystick1Button1) || Input.GetKeyUp(KeyCode.Joystick2Button1)) {
                if (activeScene == "Menu") {
            isPressingConfirm = false;
            
                }


        }
        

        // SOUND SWITCH
        if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.Joystick2Button2))  { 

            // Toggles the SFX setting and then refreshes the sound button's sprite so it shows the
            // new state.
            if (activeScene == "Menu" && menuEventsScript.isUIEnabled) {
            menuEventsScript.toggleSFXSound();
            menuEventsScript.soundBtnGO.GetComponent<SoundOptions>().updateSprite();
            }
            
           
        }


        // MUSIC SWITCH
        
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.Joystick2Button3)) {
        
             // Does the same for music, using the music button's sprite.
             if (activeScene == "Menu" && menuEventsScript.isUIEnabled) {
            menuEventsScript.toggleMusicSound();
            menuEventsScript.musicBtnGO.GetComponent<SoundOptions>().updateSprite();
            }
            
            
        }
        

        // LEVEL NAVIGATION
        
        
        // MOVE LEFT
        if (Input.GetKeyDown(KeyCode.Joystick1Button4) || Input.GetKeyDown(KeyCode.Joystick2Button4)) {
            

            // Shoulder-style buttons 4 and 5 step through levels. They only work when level-select
            // input is enabled and not globally disabled, which is the opposite state from the
            // shop.
            if (GlobalVars.isInputEnabled && !GlobalVars.allInputDisabled) {
                if (activeScene == "LevelSelect") {
            levelSelectEventsScript.movePrevious();
            levelSelectEventsScript.PlayTap();

                }
            }

                }

                // MOVE RIGHT
        if (Input.GetKeyDown(KeyCode.Joystick1Button5) || Input.GetKeyDown(KeyCode.Joystick2Button5)) {
        

            if (GlobalVars.isInputEnabled && !GlobalVars.allInputDisabled) {
                if (activeScene == "LevelSelect") {
            levelSelectEventsScript.moveNext();
            levelSelectEventsScript.PlayTap();

                }
            }

        }
        

        // SHOW CREDITS
        if (Input.GetKeyDown(KeyCode.Joystick1Button6) || Input.GetKeyDown(KeyCode.Joystick2Button6)) {
            
        // Credits can only be opened from the menu once the base game has been completed.
        if (activeScene == "Menu" &&  menuEventsScript.isUIEnabled && GlobalVars.hasCompletedBaseGame) {
            menuEventsScript.ShowCredits();

        }    
        
        }

        if (activeScene == "Menu") {
             verticalInputRaw = Input.GetAxisRaw("Vertical"); 
        }

         // LEFT STICK JOYSTICK
        if (activeScene == "Game") {
             Input.GetAxis("Horizontal"); 
             Input.GetAxis("Vertical"); 
        }

        // USED FOR THE SHOP
        if ( activeScene == "LevelSelect" && !GlobalVars.isInputEnabled && !GlobalVars.isPurchasing) {
            // Shop navigation reads the stick only while no purchase is in progress, so the index
            // cannot move mid-purchase.
            horizontalInputRaw = Input.GetAxisRaw("Horizontal"); 
        }

        // VERTICAL AND HORIZONTAL DPAD AND JOYSTICK INPUT BELOW //

        // HORIZONTAL INPUT FROM DPAD
        dpadHorizontalInput = Input.GetAxisRaw("DPADHorizontal");
        // Both d-pad axes are read in every scene. The handlers they call check the scene
        // themselves.
        dpadVerticalInput = Input.GetAxisRaw("DPADVertical");

        // HORIZONTAL WITH DPAD INPUT DETECTION
        // RIGHT
        if (dpadHorizontalInput >= 1f && !isPressingDpadRight) {

            // Right on the d-pad only acts while the shop is open, but the latch is set in any
            // scene. Without that, the action would fire every frame while the direction is held.
            if (activeScene == "LevelSelect" && !GlobalVars.isInputEnabled ) {
            Debug.Log("Detecting Input for Dpad-Right");
                InputRightRaw();
                }
            isPressingDpadRight = true;
            
        } 

        // Release needs an exact 0. A value stuck between 0 and 1 would keep the latch set.
        if (dpadHorizontalInput == 0f && isPressingDpadRight) {
            isPressingDpadRight = false;
        } 

        
        // LEFT
        if (dpadHorizontalInput <= -1f && !isPressingDpadLeft) {

            if (activeScene == "LevelSelect" && !GlobalVars.isInputEnabled ) {
             Debug.Log("Detecting Input for Dpad-Left");
                InputLeftRaw();
                }
            isPressingDpadLeft = true;
        }

        if (dpadHorizontalInput == 0f && isPressingDpadLeft) {
            isPressingDpadLeft = false;
        } 

    

        // VERTICAL WITH DPAD DETECTION
        // UP
        if (dpadVerticalInput >= 1f && !isPressingDpadUp) {
            
                // Called in every scene. InputUpRaw itself only acts in the Menu scene when the
                // menu UI is enabled.
                InputUpRaw();
                
            isPressingDpadUp = true;
            
        } 

        if (dpadVerticalInput == 0f  && isPressingDpadUp) {
            isPressingDpadUp = false;
        }

        // DOWN 
        if (dpadVerticalInput <= -1f && !isPressingDpadDown) {


            
                InputDownRaw();
                
            isPressingDpadDown = true;
        }

        if (dpadVerticalInput == 0f  && isPressingDpadDown) {
            isPressingDpadDown = false;
        }


        // LEFT STICK CONVERTION

        // UP 
         if (verticalInputRaw > 0 && !isLeftStickUp) {
            // A stick pushed up sends the same event as d-pad up. Pressing both in one frame
            // therefore moves the menu twice.
            InputUpRaw();
            isLeftStickUp = true; // If +1 (Means you are giving input, only detect once)
            
        } 

        if (verticalInputRaw == 0 && isLeftStickUp) {
            isLeftStickUp = false;
        }
        
        // DOWN
        if (verticalInputRaw < 0 && !isLeftStickDown) {

            
            InputDownRaw();
            isLeftStickDown = true;
            
        } 

        if (verticalInputRaw == 0 && isLeftStickDown) {
            isLeftStickDown = false;
        }


        // ENABLED/DISABLE OPTIONS

        // LEFT
         if (horizontalInputRaw < 0 && !isLeftStickLeft) {
            // Only nonzero while the shop is open, because horizontalInputRaw is not updated
            // otherwise.
            InputLeftRaw();
            isLeftStickLeft = true;
            
        } 

        if (horizontalInputRaw == 0 && isLeftStickLeft) {
            isLeftStickLeft = false;
        }
        
        // RIGHT 
        if (horizontalInputRaw > 0 && !isLeftStickRight) {

            
            InputRightRaw();
            isLeftStickRight = true;
            
        } 

        if (horizontalInputRaw == 0 && isLeftStickRight) {
            isLeftStickRight = false;
        }
    }
            
    /*
    Input UP / DOWN are specifically used with MENU OPTIONS in the MainMenu Scene
    */
    public void InputUpRaw() {
        // Steps the index first and corrects the range afterwards. For example, menuIndex 1
        // becomes 0, and checkMenuBoundaries wraps it to 3, or to 2 when GlobalVars.isPlatform is
        // "Switch".
        if (activeScene == "Menu" && menuEventsScript.isUIEnabled) { // ENABLE ONLY ON THE MENU SCENE
            if (menuEventsScript.subsceneName == "men") {
            menuEventsScript.menuIndex = menuEventsScript.menuIndex - 1;
            menuEventsScript.PlayTap();
            
            // Check first if its on switch, because it has less options
            if (GlobalVars.isPlatform == "Switch") {
                checkMenuBoundaries("menu",1,2, "up");
                    } else {
                checkMenuBoundaries("menu",1,3, "up");
                    }

            }

            // FOR LANGUAGE MENU
            if (menuEventsScript.subsceneName == "lang") {
            // Language indices run 1..11. Moving up from 1 gives 0, which wraps to 11.
            GlobalVars.langIndex = GlobalVars.langIndex -1;
            menuEventsScript.PlayTap();
            checkMenuBoundaries("language",1,11, "up");
            }



        }

       
    }

    public void InputDownRaw() {
        
        if (activeScene == "Menu" && menuEventsScript.isUIEnabled) { // ENABLE ONLY ON THE MENU SCENE
            if (menuEventsScript.subsceneName == "men") {
            
            // Moving down from the last option wraps to the first: 3 becomes 4 and then 1, or 2
            // becomes 3 and then 1 on Switch.
            menuEventsScript.menuIndex = menuEventsScript.menuIndex + 1;
            menuEventsScript.PlayTap();
            
             // Check first if its on switch, because it has less options
            if (GlobalVars.isPlatform == "Switch") {
                 checkMenuBoundaries("menu",1,2, "down");
                    } else {
                checkMenuBoundaries("menu",1,3, "down");
                    }
            }
            // FOR LANGUAGE MENU
            if (menuEventsScript.subsceneName == "lang") {
            GlobalVars.langIndex = GlobalVars.langIndex + 1;
            menuEventsScript.PlayTap();
            // Moving down from 11 gives 12, which wraps back to 1.
            checkMenuBoundaries("language",1,11, "down");
            }
        }

        
    }


    /*
    Input LEFT / RIGHT are specifically used with level selection for purchasing and unlocking the levels.
    */
    public void InputLeftRaw() { // Checkout checkMenuBoundaries for more info
        // In the shop the index is clamped instead of wrapped. Moving left from 1 gives 0, which
        // is pushed back to 1, so the choice stays between buy (1) and close (2).
        if (activeScene == "LevelSelect" && !GlobalVars.isInputEnabled && !GlobalVars.isPurchasing) { // ENABLE ONLY ON THE LEVEL SELECT SCENE
            Debug.Log("Moving Joystick to the Left");
            levelSelectEventsScript.shopIndex = levelSelectEventsScript.shopIndex - 1;
            checkMenuBoundaries("shop",1,2, "");
            
                }
        

       
    }
    public void InputRightRaw() { // ENABLE ONLY ON THE LEVEL SELECT SCENE
        if (activeScene == "LevelSelect" && !GlobalVars.isInputEnabled && !GlobalVars.isPurchasing) { 
            Debug.Log("Moving Joystick to the Right");
            // Moving right from 2 gives 3, which checkMenuBoundaries clamps back to 2.
            levelSelectEventsScript.shopIndex = levelSelectEventsScript.shopIndex + 1;
            checkMenuBoundaries("shop",1,2, "");
          
                }
        
    }

    /*
    Used by: InputUp InputDown InputLeft InputRight
    This method updates the menu logic for the following options
    MENU
    LANGUAGE
    SHOP
    */
    public void checkMenuBoundaries(string menuName, int minBound, int maxBound, string lastAction) { // minBound and maxBound indexes of how much the index can go.

        // lastAction is never read. Only menuName and the bounds affect the result.
        if (menuName == "menu") {

            // The menu wraps around: past the maximum goes to the minimum, and below the minimum
            // goes to the maximum.
            if (menuEventsScript.menuIndex > maxBound) {
            menuEventsScript.menuIndex = minBound;
            } 

            if (menuEventsScript.menuIndex < minBound) {
            menuEventsScript.menuIndex = maxBound;
            } 
            
            menuEventsScript.CheckIndexPosition();

        }

        // The language list also wraps. After correcting the index, LangNavigationCheck syncs
        // langID and the option highlights.
        if (menuName == "language") {

            if (GlobalVars.langIndex > maxBound) {
            GlobalVars.langIndex = minBound;
            } 

            if (GlobalVars.langIndex < minBound) {
            GlobalVars.langIndex = maxBound;
            } 

            Debug.Log("Lang Index:" + GlobalVars.langIndex);

            LangNavigationCheck();

        }

        // The shop clamps instead of wrapping. The tap sound and refresh still run when the index
        // was already at an edge.
        if (menuName == "shop") {

            if (levelSelectEventsScript.shopIndex > maxBound) {
            levelSelectEventsScript.shopIndex = maxBound;
            } 

            if (levelSelectEventsScript.shopIndex < minBound) {
            levelSelectEventsScript.shopIndex = minBound;
            } 

            Debug.Log("Shop Index: " + levelSelectEventsScript.shopIndex);
            
            levelSelectEventsScript.PlayTap();
            levelSelectEventsScript.RefreshShopOptions();

        }


    }

    public void LangNavigationCheck() {
        // A langIndex of 0 is treated as 2, which maps to "EN" below. This keeps the langIndex - 1
        // array lookups later in this method from using index -1.
        if (GlobalVars.langIndex == 0) {
            
            GlobalVars.langIndex = 2;
        }
        

        // Indices 1..11 each map to one language code. langOptionGOs is read at langIndex - 1, so
        // its element order must follow this same mapping.
        if (GlobalVars.langIndex == 1) {
             
            menuEventsScript.langID = "ES";
            
        }

        if (GlobalVars.langIndex == 2) {
             
             
             menuEventsScript.langID = "EN";
            
        }

        if (GlobalVars.langIndex == 3) {
             
             menuEventsScript.langID = "CHS";
            
        }

        if (GlobalVars.langIndex == 4) {
             
             menuEventsScript.langID = "CHT";
            
        }

        if (GlobalVars.langIndex == 5) {
             
             menuEventsScript.langID = "JP";
            
        }

        if (GlobalVars.langIndex == 6) {
             
             menuEventsScript.langID = "KR";
            
        }

        if (GlobalVars.langIndex == 7) {
             
             menuEventsScript.langID = "RU";
            
        }

        if (GlobalVars.langIndex == 8) {
             
             menuEventsScript.langID = "PT";
            
        }

        if (GlobalVars.langIndex == 9) {
             
             menuEventsScript.langID = "DE";
            
        }

        if (GlobalVars.langIndex == 10) {
             
             menuEventsScript.langID = "FR";
            
        }

        if (GlobalVars.langIndex == 11) {
             
             menuEventsScript.langID = "IT";
            
        }



        // This checks whether the player is about to select the one that he already has selected.
        if (menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().languageOptionStatus != 2) {
            // Status 2 marks the option that is already the active language, and it keeps its own
            // material. Any other option gets the hover material at statusMaterials[1].
            menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().meshRend.material = menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().statusMaterials[1]; // Hover [1]
        } // Else is ignored
        
        // Deselect the rest
        for (int i = 0; i < menuEventsScript.langOptionGOs.Length; i++){

                // Resets every other option to statusMaterials[0], except those with status 2. It
                // compares optionID with the langID set above, so optionID values must use the
                // same codes.
                if (menuEventsScript.langOptionGOs[i].GetComponent<Materials_Options>().optionID != menuEventsScript.langID && menuEventsScript.langOptionGOs[i].GetComponent<Materials_Options>().languageOptionStatus != 2) {
                    // Set langOptionGOs optionStatus to No Hover (0)
                    menuEventsScript.langOptionGOs[i].GetComponent<Materials_Options>().meshRend.material = menuEventsScript.langOptionGOs[i].GetComponent<Materials_Options>().statusMaterials[0]; // No or Deselect
                }

        }


    }
    
    public void LangConfirm() { // This happens when you double press on the one that you already have selected.

        // Does nothing when the highlighted option is already the active language (status 2).
        // Otherwise it gives the option the selected material, calls UnselectLanguage, and then
        // marks this option as status 2.
        if (menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().languageOptionStatus != 2) {
                        menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().meshRend.material = menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().statusMaterials[2];
                        menuEventsScript.PlaySubmit();
                        menuEventsScript.UnselectLanguage();
                        menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().languageOptionStatus = 2; // Just for security
                        
                        // MOVE UPWARDS
                        if (menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().languageOptionStatus == 2) {
                            // Lifts the confirmed option to y = 1.8 and keeps its x and z.
                            menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().objectTransform.position = new Vector3(menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().objectTransform.position.x, 1.8f, menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().objectTransform.position.z);
                            menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().meshRend.material = menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().statusMaterials[2];
                        }

                        if (menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().languageOptionStatus == 0) {
                            menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().objectTransform.position = new Vector3(menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().objectTransform.position.x, 0f, menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().objectTransform.position.z);
                            menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().meshRend.material = menuEventsScript.langOptionGOs[GlobalVars.langIndex - 1].GetComponent<Materials_Options>().statusMaterials[0];
                        }

                        // langID was set by the last LangNavigationCheck. It is stored globally
                        // before UpdateLanguage and the return to the main menu, so those read the
                        // new code.
                        GlobalVars.language = menuEventsScript.langID;
                        menuEventsScript.UpdateLanguage();
                        menuEventsScript.RepositionHolder();
                        menuEventsScript.transitionateToScene("MENU");


        }


        

    }

}
