using UnityEngine;

/// <summary>
/// Sits on every world and level object in the selection scene. worldRef marks world objects and
/// levelRef marks level objects. A level object needs worldRef below 0, or Update disables it once
/// a world is picked.
/// </summary>
public class WorldInteraction : MonoBehaviour
{
    [Header("References - Script has private vars")]
    //Controversial vars that are not supposed to be inspected
    public bool isPickeable;
    public int worldRef;
    public int levelRef;

    [Header("Tutorial Objects")]
    public GameObject tutorialArrow;
    public Transform tutorialArrow_Transform;

    // Private references to find and play SFX
    private GameObject selectLevelGO;
    private LevelSelectEvents levelSelectScript;


    //---------------------------

    private void Awake()
    {
        // Requires an object named exactly "LevelSelectEvents" with that component. Every instance
        // reads its indexes each frame.
        selectLevelGO = GameObject.Find("LevelSelectEvents");
        levelSelectScript = selectLevelGO.GetComponent<LevelSelectEvents>();

        // Only the Forest object (worldRef 0) looks up "ArrowContainer", and only before the
        // tutorial is done. AccessToWorldLevels uses the arrow only for world 0, the same case.
        if (!GlobalVars.hasCompletedWorldTutorial && worldRef == 0) //Search and adds tutorial arrow if first time playing
        {
            tutorialArrow = GameObject.Find("ArrowContainer");
            tutorialArrow_Transform = tutorialArrow.GetComponent<Transform>();
        }
    }

    //--------------------------------------------

    //Executes when the object is clicked
    private void OnMouseDown()
    {
        if (!GlobalVars.allInputDisabled)
        {
            ConfirmLevelSelection();
        }
    }

    public void ConfirmLevelSelection()
    {
        // isPickeable is recomputed every frame in Update, so only the highlighted object acts on
        // a click or button press.
        if (isPickeable)
        {
            levelSelectScript.PlaySubmit();

            //Pick Level
            if (levelSelectScript.hasPickedWorld == true)
            {
                Debug.Log("Clicked on a Level");
                GlobalVars.selectedLevel = levelSelectScript.levelIndex;
                // The value passed is worldValue + levelID + 1. For example, worldValue 10 and
                // levelID 2 give 13.
                levelSelectScript.PickLevel(levelSelectScript.worldProperties[levelSelectScript.worldIndex].worldValue + levelSelectScript.levelGO[levelSelectScript.levelIndex].GetComponent<LevelProperties>().levelID + 1);    // Opens the first Scene of the selected world
                Debug.Log("Level Index: " + levelSelectScript.levelIndex);
                levelSelectScript.BGMPlayerScript.StopBGMTimed(1f);


                // selectedLevel is 0-based, so 0 is the first level. The flag is set before the
                // save so that it is included. The save only happens on PC.
                if (!GlobalVars.hasCompletedWorldTutorial && GlobalVars.selectedLevel == 0)     //Disables Tutorial Arrow and saves the tutorial mechanic
                {
                    GlobalVars.hasCompletedWorldTutorial = true;
                    Destroy(tutorialArrow);
                    levelSelectScript.storageScript.SaveData();
                    Debug.Log("Trigger a save");
                }
            }


            //Pick World
            if (levelSelectScript.hasPickedWorld == false)
            {
                Debug.Log("Clicked on a World");

                // Only the lock whose worldID equals worldIndex acts. If none match, the click
                // does nothing; if two match, the world is handled twice. Every LockGO entry needs
                // an UnlockWorld component, or this line throws.
                for (int x = 0; x < levelSelectScript.LockGO.Length; x++)       //All UnlockWorldEvents have this script and this variable for identification
                {
                    if (levelSelectScript.LockGO[x].GetComponent<UnlockWorld>().worldID == levelSelectScript.worldIndex)
                    {
                        //Forest
                        if (levelSelectScript.worldIndex == 0 && GlobalVars.forest_World_Status == 0)       //Forest locked
                        {
                            OpenShop(levelSelectScript.worldIndex);
                        }

                        if (levelSelectScript.worldIndex == 0 && GlobalVars.forest_World_Status == 1)       //Forest already unlocked
                        {
                            Debug.Log("Forest world is already unlocked, proceed with normality");
                            AccessToWorldLevels();
                        }

                        //Beach
                        if (levelSelectScript.worldIndex == 1 && GlobalVars.beach_World_Status == 0)       //Beach locked
                        {
                            OpenShop(levelSelectScript.worldIndex);
                        }

                        if (levelSelectScript.worldIndex == 1 && GlobalVars.beach_World_Status == 1)       //Beach unlocked, proceed with normality
                        {
                            Debug.Log("The world Beach is already unlocked");
                            AccessToWorldLevels();
                        }

                        //Spooky
                        if (levelSelectScript.worldIndex == 2 && GlobalVars.spooky_World_Status == 0)       //Spooky locked
                        {
                            OpenShop(levelSelectScript.worldIndex);
                        }

                        if (levelSelectScript.worldIndex == 2 && GlobalVars.spooky_World_Status == 1)       //Spooky unlocked, proceed with normality
                        {
                            Debug.Log("The world spooky is already unlocked");
                            AccessToWorldLevels();
                        }

                        //Japan
                        if (levelSelectScript.worldIndex == 3 && GlobalVars.japanese_World_Status == 0)       //Japan locked
                        {
                            OpenShop(levelSelectScript.worldIndex);
                        }

                        if (levelSelectScript.worldIndex == 3 && GlobalVars.japanese_World_Status == 1)       //Japan unlocked, proceed with normality
                        {
                            Debug.Log("The world Beach is already unlocked");
                            AccessToWorldLevels();
                        }

                        //Snow
                        if (levelSelectScript.worldIndex == 4 && GlobalVars.snow_World_Status == 0)       //Snow locked
                        {
                            OpenShop(levelSelectScript.worldIndex);
                        }

                        if (levelSelectScript.worldIndex == 4 && GlobalVars.snow_World_Status == 1)       //Snow unlocked, proceed with normality
                        {
                            Debug.Log("The world Snow is already unlocked");
                            AccessToWorldLevels();
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// The checks run in order and the last match wins. The world rule first clears isPickeable for
    /// any object not on worldIndex. The level rule can then set it again, and after a world is
    /// picked the last rule clears it for world objects (worldRef 0 or above).
    /// </summary>
    public void Update()
    {
        //Disables selection when the object is no longer the listed one
        if (worldRef == levelSelectScript.worldIndex && isPickeable == false)
        {
            isPickeable = true;       //Allow pointer to pick this world
        }
        if (worldRef != levelSelectScript.worldIndex)
        {
            isPickeable = false;
        }


        //Disables selection when the object is no longer the listed one. FOR LEVELS
        if (levelRef == levelSelectScript.levelIndex && isPickeable == false)
        {
            isPickeable = true;       //Allow pointer to pick this world
        }
        if (levelSelectScript.hasPickedWorld == true && worldRef > -1)    //Disables pickable behavior for World when level is picked
        {
            isPickeable = false;
        }


        //Manual alternative selection. Helps the user to not click out of surface
        if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick2Button1))
        {
            if (!GlobalVars.allInputDisabled && GlobalVars.isInputEnabled)
            {
                Debug.Log("Pressed A -ConfirmSelection worlds-");
                ConfirmLevelSelection();
            }

        }
    }


    // ---------------

    public void AccessToWorldLevels()
    {
        Debug.Log("Normal access to levels from picked World");
        GlobalVars.selectedWorld = levelSelectScript.worldIndex;    //Updates to the correct world
        GlobalVars.worldName = levelSelectScript.worldProperties[levelSelectScript.worldIndex].worldName;
        GlobalVars.maxLevels = levelSelectScript.worldProperties[levelSelectScript.worldIndex].totalLevels;

        //UI OBJECTS //Do the opening animation
        levelSelectScript.worldProperties[levelSelectScript.worldIndex].worldContainerGO.SetActive(true);

        //Gets the new levels of this world to play on them
        levelSelectScript.FindLevelButtons();
        //Reset levels selector
        levelSelectScript.levelIndex = 0;
        levelSelectScript.guiderTransform.position = levelSelectScript.levelGO[levelSelectScript.levelIndex].GetComponent<Transform>().position;
        // This is the count of levels, not the last index. For example, 10 levels give 10.
        levelSelectScript.maxLevelIndex = levelSelectScript.worldProperties[levelSelectScript.worldIndex].totalLevels;

        
        levelSelectScript.backBtn.SetActive(true);   //Then play the back animation

        //Switch input
        if (GlobalVars.isPlatform == "Switch")
        {
            levelSelectScript.switchB_Home.SetActive(false);
            levelSelectScript.switchB_Worlds.SetActive(true);
        }

        //Then clickable levels
        levelSelectScript.hasPickedWorld = true;


        //DISCLAIMER: Although world selection works lineally, level selection does not and subtracts one because its automatically assigned with the binding method of this script
        if (!GlobalVars.hasCompletedWorldTutorial && GlobalVars.selectedWorld == 0 && levelSelectScript.levelIndex == 0)     //Tutorial Arrow goes to the selected level
        {
            tutorialArrow_Transform.position = levelSelectScript.guiderTransform.position + new Vector3(0, -0.5f, 0);    //Adds a minor offset so its a child to be seen over the parent enabled level
        }

        // Read by UIDisplay to decide what the back action returns to.
        GlobalVars.backIndex = 2;
    }


    /// <summary>
    /// Only worlds 1 to 4 open the shop. Forest (0) and any other ID fall to default and do
    /// nothing.
    /// </summary>
    public void OpenShop(int worldID)
    {
        switch (worldID)
        {
            //Beach
            case 1:
                Debug.Log("Calling Shop for BEACH world");
                levelSelectScript.UIDisplay("OpenShop");
                break;

            //Spooky
            case 2:
                Debug.Log("Calling Shop for SPOOKY world");
                levelSelectScript.UIDisplay("OpenShop");
                break;

            //Japan
            case 3:
                Debug.Log("Calling Shop for JAPAN world");
                levelSelectScript.UIDisplay("OpenShop");
                break;

            case 4:
                Debug.Log("Calling Shop for SNOW World");
                levelSelectScript.UIDisplay("OpenShop");
                break;

            default:
                break;
        }
    }
}
