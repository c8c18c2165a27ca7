using UnityEngine;

/// <summary>
/// Holds all game state as statics, so values outlive scene loads even without the component. The
/// instance only exists for LoadData/SaveData. It lives on the "Storage" object, which
/// LoadingEvents keeps with DontDestroyOnLoad.
/// </summary>
public class GlobalVars : MonoBehaviour
{
    public static string worldName;
    public static int maxLevels;
    /// <summary>
    /// AccessToWorldLevels sets this to 2 once a world has been opened.
    /// </summary>
    public static int backIndex = 0;    //Dev option: World - 0 ; Level - 1 ; Level Scene - 2. It uses this index as a switch-based command with the method UIDisplay


    public static int totalAvailableWorlds = 0;    //Dev option: number of "unlockable" worlds for permanent purchase, not including the demo worlds that are automatically unlocked
    public static int unlockPrice = 0; // Store a value to be loaded in the UnlockWorld script avoiding multiple variables
    public static bool isInputEnabled = true;
    public static bool isPurchasing = false;

    // Main menu stops all inputs, ingame loading events to avoid interference and pre-emptive calculations
    public static bool allInputDisabled = false;


    public static int tempCorrect = 0;
    public static int tempIncorrect = 0;

    /// <summary>
    /// Matches LevelSelectEvents.worldIndex. 0 is Forest, then Beach, Spooky, Japan and Snow, as in
    /// the status checks in WorldInteraction.
    /// </summary>
    public static int selectedWorld;    // 0 to 4 World Indexes | Controls what to do in case the user is landed into the world or level selection
    /// <summary>
    /// Set from LevelSelectEvents.levelIndex, which is 0-based, so the first level is 0, not 1.
    /// </summary>
    public static int selectedLevel = -1;      // 1 to 50 or more       | -1 is the HARD RESET from a world selection that didnt lead to a level selection

    public static int totalStars = 0;       // Will be populated with value in all calculations to avoid getter/setter limitations. Dev option: 3 Stars per Level
    /// <summary>
    /// Defaults to 5, the same as GameData. On PC it is overwritten by LoadData when a save exists.
    /// </summary>
    public static int totalUnlockedWorlds = 5;      //Similar to totalAvailableWorlds, but this instance is TOTAL and no "minus" operation should be required.

    public static bool isBGMEnabled = true;      //Checks if the global preference of BGM was muted in the past
    public static bool isSFXEnabled = true;
    public static string language = "EN";
    public static int langIndex = 1;

    /// <summary>
    /// Set in LoadingEvents.Awake to exactly "PC" or "Switch". It is null until then. LoadData and
    /// SaveData only act on the exact string "PC", so any other value turns persistence off.
    /// </summary>
    public static string isPlatform;    // Use this and stablish a PC-mode and a Switch-mode mechanic

    public static int totalClick = 0;
    public static int wrongTotalClick = 0;
    public static bool hasCompletedWorldTutorial = false;
    public static bool hasCompletedBaseGame = false;

    // Local and save Hystory ------- The reason this has no save function is because game runs, develper adds one to the array, new version uploads

    //Forest [exception]
    public static int forest_World_Status = 1;

    public static int forest_Level_1_Progress;
    public static int forest_Level_2_Progress;
    public static int forest_Level_3_Progress;
    public static int forest_Level_4_Progress;
    public static int forest_Level_5_Progress;
    public static int forest_Level_6_Progress;
    public static int forest_Level_7_Progress;
    public static int forest_Level_8_Progress;
    public static int forest_Level_9_Progress;
    public static int forest_Level_10_Progress;

    //Beach
    public static int beach_World_Status = 0;

    public static int beach_Level_1_Progress;
    public static int beach_Level_2_Progress;
    public static int beach_Level_3_Progress;
    public static int beach_Level_4_Progress;
    public static int beach_Level_5_Progress;
    public static int beach_Level_6_Progress;
    public static int beach_Level_7_Progress;
    public static int beach_Level_8_Progress;
    public static int beach_Level_9_Progress;
    public static int beach_Level_10_Progress;

    //Spooky
    public static int spooky_World_Status = 0;

    public static int spooky_Level_1_Progress;
    public static int spooky_Level_2_Progress;
    public static int spooky_Level_3_Progress;
    public static int spooky_Level_4_Progress;
    public static int spooky_Level_5_Progress;
    public static int spooky_Level_6_Progress;
    public static int spooky_Level_7_Progress;
    public static int spooky_Level_8_Progress;
    public static int spooky_Level_9_Progress;
    public static int spooky_Level_10_Progress;

    //Japanese
    public static int japanese_World_Status = 0;

    public static int japan_Level_1_Progress;
    public static int japan_Level_2_Progress;
    public static int japan_Level_3_Progress;
    public static int japan_Level_4_Progress;
    public static int japan_Level_5_Progress;
    public static int japan_Level_6_Progress;
    public static int japan_Level_7_Progress;
    public static int japan_Level_8_Progress;
    public static int japan_Level_9_Progress;
    public static int japan_Level_10_Progress;

    //Snow

    public static int snow_World_Status = 0;

    public static int snow_Level_1_Progress;
    public static int snow_Level_2_Progress;
    public static int snow_Level_3_Progress;
    public static int snow_Level_4_Progress;
    public static int snow_Level_5_Progress;
    public static int snow_Level_6_Progress;
    public static int snow_Level_7_Progress;
    public static int snow_Level_8_Progress;
    public static int snow_Level_9_Progress;
    public static int snow_Level_10_Progress;

    /// <summary>
    /// Must run after LoadingEvents.Awake has set isPlatform; on any other platform nothing is
    /// loaded and the statics keep their initializers. The null return for a missing save is
    /// handled by writing the current defaults at once, so the next launch finds a file.
    /// </summary>
    public void LoadData()      // PC-MODE (BINDING METHOD) or PLATFORM IDENTIFICATION for UNLOCK SCRIPT
    {
        if (isPlatform == "PC")
        {
            Debug.Log("Load data from PC");
            GameData loadedData = LocalStorage.LoadData();

            if (loadedData == null)
            {
                Debug.Log("File doesnt exist, will create the first one");
                SaveData();
            } else {
                // Every GameData field needs a matching line here. A field saved but not restored
                // looks fine in one session, then is reset on the next launch.
                selectedWorld = loadedData.localSelectedWorld;
                selectedLevel = loadedData.localSelectedLevel;
                totalStars = loadedData.localTotalStars;
                totalUnlockedWorlds = loadedData.localTotalUnlockedWorlds;

                isBGMEnabled = loadedData.localIsBGMEnabled;
                isSFXEnabled = loadedData.localIsSFXEnabled;
                language = loadedData.localLanguage;

                hasCompletedWorldTutorial = loadedData.localHasCompletedWorldTutorial;
                totalClick = loadedData.localTotalClick;
                // language and langIndex are restored separately. Nothing here checks that they
                // describe the same language.
                langIndex = loadedData.localLangIndex;

                wrongTotalClick = loadedData.localWrongTotalClick;

                forest_Level_1_Progress = loadedData.localForest_Level_1_Progress;
                forest_Level_2_Progress = loadedData.localForest_Level_2_Progress;
                forest_Level_3_Progress = loadedData.localForest_Level_3_Progress;
                forest_Level_4_Progress = loadedData.localForest_Level_4_Progress;
                forest_Level_5_Progress = loadedData.localForest_Level_5_Progress;
                forest_Level_6_Progress = loadedData.localForest_Level_6_Progress;
                forest_Level_7_Progress = loadedData.localForest_Level_7_Progress;
                forest_Level_8_Progress = loadedData.localForest_Level_8_Progress;
                forest_Level_9_Progress = loadedData.localForest_Level_9_Progress;
                forest_Level_10_Progress = loadedData.localForest_Level_10_Progress;

                beach_Level_1_Progress = loadedData.localBeach_Level_1_Progress;
                beach_Level_2_Progress = loadedData.localBeach_Level_2_Progress;
                beach_Level_3_Progress = loadedData.localBeach_Level_3_Progress;
                beach_Level_4_Progress = loadedData.localBeach_Level_4_Progress;
                beach_Level_5_Progress = loadedData.localBeach_Level_5_Progress;
                beach_Level_6_Progress = loadedData.localBeach_Level_6_Progress;
                beach_Level_7_Progress = loadedData.localBeach_Level_7_Progress;
                beach_Level_8_Progress = loadedData.localBeach_Level_8_Progress;
                beach_Level_9_Progress = loadedData.localBeach_Level_9_Progress;
                beach_Level_10_Progress = loadedData.localBeach_Level_10_Progress;

                spooky_Level_1_Progress = loadedData.localSpooky_Level_1_Progress;
                spooky_Level_2_Progress = loadedData.localSpooky_Level_2_Progress;
                spooky_Level_3_Progress = loadedData.localSpooky_Level_3_Progress;
                spooky_Level_4_Progress = loadedData.localSpooky_Level_4_Progress;
                spooky_Level_5_Progress = loadedData.localSpooky_Level_5_Progress;
                spooky_Level_6_Progress = loadedData.localSpooky_Level_6_Progress;
                spooky_Level_7_Progress = loadedData.localSpooky_Level_7_Progress;
                spooky_Level_8_Progress = loadedData.localSpooky_Level_8_Progress;
                spooky_Level_9_Progress = loadedData.localSpooky_Level_9_Progress;
                spooky_Level_10_Progress = loadedData.localSpooky_Level_10_Progress;

                japan_Level_1_Progress = loadedData.localJapan_Level_1_Progress;
                japan_Level_2_Progress = loadedData.localJapan_Level_2_Progress;
                japan_Level_3_Progress = loadedData.localJapan_Level_3_Progress;
                japan_Level_4_Progress = loadedData.localJapan_Level_4_Progress;
                japan_Level_5_Progress = loadedData.localJapan_Level_5_Progress;
                japan_Level_6_Progress = loadedData.localJapan_Level_6_Progress;
                japan_Level_7_Progress = loadedData.localJapan_Level_7_Progress;
                japan_Level_8_Progress = loadedData.localJapan_Level_8_Progress;
                japan_Level_9_Progress = loadedData.localJapan_Level_9_Progress;
                japan_Level_10_Progress = loadedData.localJapan_Level_10_Progress;

                snow_Level_1_Progress = loadedData.localSnow_Level_1_Progress;
                snow_Level_2_Progress = loadedData.localSnow_Level_2_Progress;
                snow_Level_3_Progress = loadedData.localSnow_Level_3_Progress;
                snow_Level_4_Progress = loadedData.localSnow_Level_4_Progress;
                snow_Level_5_Progress = loadedData.localSnow_Level_5_Progress;
                snow_Level_6_Progress = loadedData.localSnow_Level_6_Progress;
                snow_Level_7_Progress = loadedData.localSnow_Level_7_Progress;
                snow_Level_8_Progress = loadedData.localSnow_Level_8_Progress;
                snow_Level_9_Progress = loadedData.localSnow_Level_9_Progress;
                snow_Level_10_Progress = loadedData.localSnow_Level_10_Progress;

                // Statuses come from the save as stored. A value other than 0 or 1 makes that
                // world unreachable from the world selection.
                forest_World_Status = loadedData.localForest_World_Status;
                beach_World_Status = loadedData.localBeach_World_Status;
                spooky_World_Status = loadedData.localSpooky_World_Status;
                japanese_World_Status = loadedData.localJapanese_World_Status;
                snow_World_Status = loadedData.localSnow_World_Status;

                hasCompletedBaseGame = loadedData.localHasCompletedBaseGame;
            }
        }
    }




    /// <summary>
    /// Only writes on PC. On other platforms it does nothing, including the tutorial save in
    /// WorldInteraction. GameData reads the statics itself, so call this only after the statics
    /// hold the values to keep.
    /// </summary>
    public void SaveData()  //BINDING METHOD WE BELIVE
    {
        //PC-MODE only for local testing and to test the method binding
        if (isPlatform == "PC")
        {
            // Logged after the call returns. The log prints only if LocalStorage.SaveData did not
            // throw.
            LocalStorage.SaveData(this);
            Debug.Log ("Data Saved for PC...");
        }
    }
}
