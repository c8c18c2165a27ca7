using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives two mirrored camera rigs by game status. Status 1 allows keyboard or Switch stick input,
/// status 2 plays the outro spin, status 0 plays the menu spin, and status 3 is set by GoBack and
/// matches none of these branches.
/// </summary>
public class GameControls : MonoBehaviour
{
    public GameObject BaseGO, SecondBaseGO;
    private Transform transformBaseGO, transformSecondBaseGO;
    public Camera CameraGO, SecondCameraGO;
    public GameEvents gameEventsScript;
    public Animator canvasAnim;
    private Animator panelAnim;
    private bool isStreaming;
    private string sceneName;
    private GameObject virtualMouse; //this obj follows the inputs from the "controllerInput"
    private float moveSpeed = 250F;
    public Transform trans_virtualMouse;
    private bool hasChangedRes;
    public Camera currentCam;


    [Header("Rotation/Zoom parameters")]
    public float zoomInMax = 5F;
    public float zoomOutMax = 16F;
    public float zoomSpeed = 3F;
    public float rotateSpeed = 3F;

    [Header("Mark if tutorial will be used")]
    public bool isTutorialEnabled;
    private GameObject tutorialArrow;
    public GameObject rockGO;
    public ClickedObjects rock_ClickedObjects;
    private int tutorialProgress;
    private float tutorialHoldValue;
    private GameObject tutorialCanvas;
    private Animator tutorialAnim;
    private GameObject tutorialCanvasSwitch;

    private float tempRotateSpeed, tempZoomSpeed;
    private bool tempSet;
    public GoToScene goToScript;

    [Header("Controller input")]
    private float rightStickHorizontalInputRaw;
    private float rightStickVerticalInputRaw;

    [HideInInspector]
    public float rotateTimes;
    [HideInInspector]
    public float zoomTimes;

    SteamAchievements steamAchievements;

    private void Awake()
    {
        sceneName = SceneManager.GetActiveScene().name; //get actual scene

        if (isTutorialEnabled)
        {
            tutorialCanvas = GameObject.Find("TutorialCanvas");
            tutorialCanvasSwitch = GameObject.Find("TutorialCanvasSwitch");
            if (GlobalVars.isPlatform == "Switch")
            {
                tutorialAnim = GameObject.Find("InstructionSwitch").GetComponent<Animator>();
            }
            else
            {
                tutorialAnim = GameObject.Find("InstructionObject").GetComponent<Animator>();
            }
            tutorialCanvasSwitch.SetActive(false);
            tutorialCanvas.SetActive(false);
            tutorialArrow = GameObject.Find("TutoArrow");
            tutorialArrow.SetActive(false);
        }
        panelAnim = GameObject.Find("Panel").GetComponent<Animator>();

        //for switch, change the default mouse by the controller0
        virtualMouse = GameObject.Find("VirtualMouse");
        // On other platforms VirtualMouse is destroyed, and later code touches it only under the
        // Switch checks.
        if (GlobalVars.isPlatform == "Switch")
        {
            Cursor.visible = false; //hide mouse for NX controller
            virtualMouse.SetActive(false); //firs desactivate the clic sprite
            //Set virtual mouse in the center of screen
            trans_virtualMouse = virtualMouse.GetComponent<Transform>();
            // Starts the cursor at the screen centre using integer division, e.g. 1280x720 gives
            // (639, 360).
            trans_virtualMouse.position = new Vector2(Screen.width / 2 - 1, Screen.height / 2);
            currentCam = GameObject.Find("Main Camera").GetComponent<Camera>();

        }
        else { Destroy(virtualMouse); }



        //SteamAchievements
        if (!gameEventsScript.designerMode && GlobalVars.isPlatform == "PC")
        {
            // steamAchievements stays null in designer mode or off PC, so every achievement step
            // checks for null.
            steamAchievements = GameObject.Find("SteamAchievements").GetComponent<SteamAchievements>();
        }
    }

    //Initiaites tferences for Transformton of the camera
    void Start()
    {
        transformBaseGO = BaseGO.GetComponent<Transform>();
        transformSecondBaseGO = SecondBaseGO.GetComponent<Transform>();

        //Save rotate and zoom speed
        tempRotateSpeed = rotateSpeed;
        tempZoomSpeed = zoomSpeed;
    }

    void Update()
    {
        if (gameEventsScript.gameStatus == 1) //1 = gameMode
        {
            
            //Activate virtual mouse!
            if (GlobalVars.isPlatform == "Switch")
            {
                if (virtualMouse.activeSelf == false)
                {
                    virtualMouse.SetActive(true);
                }
            }

            //CAMERA ZOOM CONTROLS: if W or S are pressed, the camera will zomm in or out

            if (Input.GetKey(KeyCode.W) && CameraGO.orthographicSize >= zoomInMax)
            {
                // The bound is checked before the step, so the size can end one step past it, e.g.
                // 5.02 - 3 * 0.02 = 4.96. The second camera gets the same change, so the two stay
                // equal only if they start equal.
                CameraGO.orthographicSize -= zoomSpeed * Time.deltaTime;
                SecondCameraGO.orthographicSize -= zoomSpeed * Time.deltaTime;

                //Increase hold value for tutorial timing
                if (isTutorialEnabled && tutorialProgress == 3)
                {
                    tutorialHoldValue += 1 * Time.deltaTime;
                }

                //Track for achievements
                if (steamAchievements != null && !steamAchievements.NO_ZOOM_STATUS)
                {
                    // zoomTimes adds up seconds of holding and has no threshold here.
                    zoomTimes += 1 * Time.deltaTime;
                }

            }
            if (Input.GetKey(KeyCode.S) && CameraGO.orthographicSize <= zoomOutMax)
            {
                CameraGO.orthographicSize += zoomSpeed * Time.deltaTime;
                SecondCameraGO.orthographicSize += zoomSpeed * Time.deltaTime;

                //Increase hold value for tutorial timing
                if (isTutorialEnabled && tutorialProgress == 4)
                {
                    tutorialHoldValue += 1 * Time.deltaTime;
                }

                //Track for achievements
                if (steamAchievements != null && !steamAchievements.NO_ZOOM_STATUS)
                {
                    zoomTimes += 1 * Time.deltaTime;
                }
            }

            //CAMERA ROTATION
            if (Input.GetKey(KeyCode.A))
            {

                transformBaseGO.Rotate(Vector3.down, rotateSpeed * Time.deltaTime);
                transformSecondBaseGO.Rotate(Vector3.down, rotateSpeed * Time.deltaTime);
                //Increase hold value for tutorial timing

                if (isTutorialEnabled && tutorialProgress == 1)
                {
                    tutorialHoldValue += 1 * Time.deltaTime;
                }

                //Add amount of rotation for achievements

                if (steamAchievements != null && !steamAchievements.ROTATE_20_TIMES_STATUS)
                {
                    // rotateTimes counts seconds of holding, not turns. After 20 seconds of A and
                    // D combined, the completion call repeats every frame a key is held while
                    // ROTATE_20_TIMES_STATUS stays false. Stick rotation does not add to it.
                    rotateTimes += 1 * Time.deltaTime;
                    if (rotateTimes >= 20f)
                    {
                        steamAchievements.CompleteSteamAchievement("ACH_ROTATE_20_TIMES");
                    }
                }

            }

            if (Input.GetKey(KeyCode.D))
            {
                transformBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);
                transformSecondBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);

                if (isTutorialEnabled && tutorialProgress == 2)
                {
                    tutorialHoldValue += 1 * Time.deltaTime;
                }

                if (steamAchievements != null && !steamAchievements.ROTATE_20_TIMES_STATUS)
                {
                    rotateTimes += 1 * Time.deltaTime;
                    if (rotateTimes >= 20f)
                    {
                        steamAchievements.CompleteSteamAchievement("ACH_ROTATE_20_TIMES");
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GoBack();
            }


            if (Input.GetKeyDown(KeyCode.T))
            {
                if (!isStreaming)
                {
                    panelAnim.SetTrigger("ON");
                    // T only switches between the panel's ON and OFF triggers. isStreaming
                    // remembers which one fires next.
                    isStreaming = true;
                }
                else
                {
                    panelAnim.SetTrigger("OFF");
                    isStreaming = false;
                }
            }


            //---------------------------------------------------SWITCH CONTROLLER INPUT-------------------
            //CAMERA ZOOM CONTROLS

            if (GlobalVars.isPlatform == "Switch")
            {
                rightStickVerticalInputRaw = Input.GetAxisRaw("RightStickVertical");
                rightStickHorizontalInputRaw = Input.GetAxisRaw("RightStickHorizontal");

                //  sticks positive values = up or right

                if (rightStickVerticalInputRaw > 0 && CameraGO.orthographicSize >= zoomInMax)
                { CameraGO.orthographicSize -= zoomSpeed * Time.deltaTime;
                    SecondCameraGO.orthographicSize -= zoomSpeed * Time.deltaTime;

                    //Increase hold value for tutorial timing
                    if (isTutorialEnabled && tutorialProgress == 3)
                    {
                        tutorialHoldValue += 1 * Time.deltaTime;
                    }
                }

                //stick negative values = down or left

                if (rightStickVerticalInputRaw < 0 && CameraGO.orthographicSize <= zoomOutMax)
                { CameraGO.orthographicSize += zoomSpeed * Time.deltaTime;
                    SecondCameraGO.orthographicSize += zoomSpeed * Time.deltaTime;

                    //Increase hold value for tutorial timing
                    if (isTutorialEnabled && tutorialProgress == 4)
                    {
                        tutorialHoldValue += 1 * Time.deltaTime;
                    }
                }

                //CAMERA ROTATION CONTROLS
                if (rightStickHorizontalInputRaw > 0)
                {
                    // On the stick, right matches D and left matches A, so the same tutorial
                    // stages advance from either input.
                    transformBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);
                    transformSecondBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);

                    //Increase hold value for tutorial timing
                    if (isTutorialEnabled && tutorialProgress == 2)
                    {
                        tutorialHoldValue += 1 * Time.deltaTime;
                    }
                }

                if (rightStickHorizontalInputRaw < 0)
                {
                    transformBaseGO.Rotate(Vector3.down, rotateSpeed * Time.deltaTime);
                    transformSecondBaseGO.Rotate(Vector3.down, rotateSpeed * Time.deltaTime);

                    //Increase hold value for tutorial timing
                    if (isTutorialEnabled && tutorialProgress == 1)
                    {
                        tutorialHoldValue += 1 * Time.deltaTime;
                    }
                }
                
                //------------------Go back to level selection
                if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick2Button0))
                {
                    // On Switch, controller button 0 and Escape both lead to GoBack.
                    GoBack();
                }
            }
            
            //-----------------------------VIRTUAL MOUSE-----------------
            //SWITCH: CLIC & MOUSE FOR CONTROLLER PLATFORM------------

            if (GlobalVars.isPlatform == "Switch")
            {
                //Basic control mechanics
                //get inputs as axis for smooth movements
                float moveHorizontal = Input.GetAxis("Horizontal");
                float moveVertical = Input.GetAxis("Vertical");


                //Whole screen movement
                if(trans_virtualMouse.position.x > 0 && trans_virtualMouse.position.y > 0 && trans_virtualMouse.position.x < Screen.width && trans_virtualMouse.position.y < Screen.height)
                {
                    // Translate runs only while the cursor is strictly inside the screen. The
                    // clamps below put an escaped cursor back at 1 or at width - 1, e.g. x = 1285
                    // on a 1280-wide screen becomes 1279, so movement resumes on the next frame.
                    trans_virtualMouse.Translate(new Vector2(moveHorizontal, moveVertical) * moveSpeed * Time.deltaTime);
                }
                //Or up-down/ left-right constrains

                if (trans_virtualMouse.position.x <= 0)
                {
                    trans_virtualMouse.position = new Vector2(1, trans_virtualMouse.position.y);
                }
                if(trans_virtualMouse.position.x >= Screen.width)
                {
                    trans_virtualMouse.position = new Vector2(Screen.width - 1, trans_virtualMouse.position.y);
                }
                if (trans_virtualMouse.position.y <= 0)
                {
                    trans_virtualMouse.position = new Vector2(trans_virtualMouse.position.x, 1);
                }
                if (trans_virtualMouse.position.y >= Screen.height)
                {
                    trans_virtualMouse.position = new Vector2(trans_virtualMouse.position.x, Screen.height - 1);
                }

                //Mouse speed change to match animation (for portable mode)
                if (hasChangedRes == false && Screen.width > 1280)
                {
                    // Widths above 1280 px use 475 and widths at or below use 250. hasChangedRes
                    // makes each switch happen once per crossing.
                    moveSpeed = 475;
                    hasChangedRes = true;
                }
                if (hasChangedRes == true && Screen.width <= 1280)
                {
                    moveSpeed = 250;
                    hasChangedRes = false;
                }
            }

            //-------------------CONTROLLER CLIC---
            //First get input from the controller button
            //then get the input that corresponds to the mouse position under the screen

            //check if the clic button was pressed--------
            if (GlobalVars.isPlatform == "Switch" && (Input.GetKeyDown(KeyCode.Joystick1Button1) || (Input.GetKeyDown(KeyCode.Joystick2Button1))))
            {
                //Change current camera based on current screen quadran of virtual mouse
                if (trans_virtualMouse.position.x > (Screen.width / 2))
                {
                    //Switch to second Camera
                    currentCam = GameObject.Find("SecondCamera").GetComponent<Camera>();
                }
                else
                {
                    //Switch to Main Camera
                    currentCam = GameObject.Find("Main Camera").GetComponent<Camera>();
                }

                //now do the clic with the virtual mouse, based on the active camera screen
              
                RaycastHit hit;
                // The virtual mouse position is used directly as screen pixels. The camera is
                // picked by screen half: on a 1280-wide screen, x = 641 uses SecondCamera and x =
                // 640 uses Main Camera.
                Ray RayPoint = currentCam.ScreenPointToRay(trans_virtualMouse.position);

                if (Physics.Raycast(RayPoint, out hit))
                {
                    if (hit.collider != null)
                    {
                        Debug.Log("Hit info:" + hit.collider.name);

                        //Get clic action on objects
                        if (hit.collider.tag == "InteractableObjects")
                        {
                            ClickedObjects clickedObject = hit.collider.GetComponent<ClickedObjects>();
                            // Unity's own OnMouseDown fires only for the real mouse, so the
                            // controller click calls it by hand. Every collider tagged
                            // InteractableObjects needs a ClickedObjects component, or this
                            // throws.
                            clickedObject.OnMouseDown();
                        }

                        Debug.Log("Clic was done in the camera area from: " + currentCam.name);
                    }
                }
            }

            //-----------------------GAME TUTORIAL------------
            //Used starting from level 2, one per level

            if (isTutorialEnabled == true)
            {
                // Each stage needs one second of total hold time. The counter resets on every
                // advance, so stages 1 to 4 move forward at most one step per frame. The order is
                // rotate left, rotate right, zoom in, zoom out, then the arrow.
                if (tutorialProgress == 0)
                {
                    if (GlobalVars.isPlatform == "Switch")
                    {
                        tutorialCanvasSwitch.SetActive(true);
                    }
                    else
                    {
                        tutorialCanvas.SetActive(true);
                    }
                    tutorialAnim.SetTrigger("Active");
                    tutorialProgress = 1;
                    gameEventsScript.PlayTutorialSound();
                }
                if (tutorialProgress == 1 && tutorialHoldValue >= 1)
                {

                    tutorialAnim.SetTrigger("RotateRight");
                    tutorialHoldValue = 0;
                    tutorialProgress = 2;
                    gameEventsScript.PlayTutorialSound();
                }
                if (tutorialProgress == 2 && tutorialHoldValue >= 1)
                {

                    tutorialAnim.SetTrigger("ZoomIn");
                    tutorialHoldValue = 0;
                    tutorialProgress = 3;
                    gameEventsScript.PlayTutorialSound();
                }
                if (tutorialProgress == 3 && tutorialHoldValue >= 1)
                {
                    tutorialAnim.SetTrigger("ZoomOut");
                    tutorialHoldValue = 0;
                    tutorialProgress = 4;
                    gameEventsScript.PlayTutorialSound();
                }

                if (tutorialProgress == 4 && tutorialHoldValue >= 1)
                {
                    tutorialAnim.SetTrigger("Inactive");
                    tutorialHoldValue = 0;
                    tutorialProgress = 5;
                    gameEventsScript.PlayTutorialSound();
                }

                //Instantiate 3d objet arrow holder and point it to the first rock
                if (tutorialProgress == 5 && tutorialArrow.activeSelf == false)
                {
                    tutorialArrow.SetActive(true);
                    // This must run before the status check below, which reads it on the same
                    // frame.
                    rock_ClickedObjects = rockGO.GetComponent<ClickedObjects>();
                    Debug.Log("Showing arrow");

                }
                // The tutorial ends once the rock has been found (status 2). Stage 6 matches no
                // branch, so the tutorial stays idle after that.
                if (tutorialProgress == 5 && rock_ClickedObjects.objectStatus == 2)
                {
                    tutorialArrow.SetActive(false);
                    Debug.Log("Tutorial complete");
                    tutorialProgress = 6;
                }

            }
        }
        //--------------check gaming state-----------
        //State 2 = camera rotates and zooms out in transition
        if (gameEventsScript.gameStatus == 2)
        {

            // These speeds overwrite the saved gameplay values. Those values come back only
            // through the one-time reset below.
            rotateSpeed = 8f;
            zoomSpeed = 8f;

            if (CameraGO.orthographicSize <= zoomOutMax)
            {
                CameraGO.orthographicSize += zoomSpeed * Time.deltaTime;
                SecondCameraGO.orthographicSize += zoomSpeed * Time.deltaTime;
            }
            transformBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);
            transformSecondBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);

        }

        //State 0 = new game, main menu, camera rotates and zooms in
        if (gameEventsScript.gameStatus == 0)
        {
            rotateSpeed = 12;
            zoomSpeed = 2;

            //Zoom in and rotate in a menu style
            if (CameraGO.orthographicSize > zoomOutMax)
            {
                // Zooms in only while the size is above zoomOutMax, e.g. from 20 at speed 2 it
                // takes 2 seconds to reach 16.
                CameraGO.orthographicSize -= zoomSpeed * Time.deltaTime;
                SecondCameraGO.orthographicSize -= zoomSpeed * Time.deltaTime;
            }
            transformBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);
            transformSecondBaseGO.Rotate(Vector3.down, -rotateSpeed * Time.deltaTime);
        }

        //Reset camera speed after game UI
        if (gameEventsScript.gameStatus == 1 && tempSet == false)
        {
            // Restores the inspector speeds only the first time status 1 is seen. The reset runs
            // after the status 1 input block, so the first gameplay frame still uses the menu
            // speeds.
            rotateSpeed = tempRotateSpeed;
            zoomSpeed = tempZoomSpeed;
            tempSet = true;
        }

        //------Canvas fade out on success menu
        if (gameEventsScript.gameStatus == 2)
        {
            // The trigger is set again on every frame that status stays 2.
            canvasAnim.SetTrigger("Hide");
        }



    }


    //Call this to go back to the level selection
    public void GoBack()
    {
 

        //-------------------------------------SAVE THE CURRENT PROGRESS
        //Get progress file and compare progress, set new progress level only
        gameEventsScript.UpdateLevelProgress();

        //Fade out bg and stop  music in 1 second
        gameEventsScript.BGMPlayerScript.StopBGMTimed(1f);

        //--Transitionate
        canvasAnim.SetTrigger("Hide");
        // Status 3 stops all of Update's camera and input branches while the 2-second transition
        // runs. The music fades over 1 second.
        gameEventsScript.gameStatus = 3;
        StartCoroutine(goToScript.transitionate("SCENE", "LevelSelect", 2.0f));
    }

    //----------------------Developer testing panel code---------
    //Set camera view to fullscreen
    public void dev_FullScreen()
    {
        // Both viewports cover the full screen, and camera depth decides which one is visible.
        CameraGO.rect = new Rect(0, 0, 1, 1);
        SecondCameraGO.rect = new Rect(0, 0, 1, 1);
    }

}
