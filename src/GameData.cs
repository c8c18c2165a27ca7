/*
 * Holds a serializable snapshot of the saved game state. It covers the selected world and level,
 * the star and unlock totals, the audio and language settings, the tutorial flag and click
 * counters, a progress value for each of ten levels in five worlds, and a lock status per world.
 * The constructor copies each value from the static fields of GlobalVars. GlobalVars.LoadData
 * copies a GameData returned by LocalStorage.LoadData back into those statics field by field. A
 * new saved value therefore needs a field here, a line in the constructor and a matching line in
 * GlobalVars.LoadData.
 */
using UnityEngine;

/// <summary>
/// Marks the class serializable so its public fields can be written and read back as one record.
/// </summary>
[System.Serializable]
public class GameData
{
    /// <summary>
    /// World index as used by the world selector, which checks the values 0 to 4.
    /// </summary>
    public int localSelectedWorld;
    /// <summary>
    /// Level index within the selected world; GlobalVars starts it at -1, while this field defaults
    /// to 0.
    /// </summary>
    public int localSelectedLevel;
    public int localTotalStars;
    /// <summary>
    /// Field initializers run before the constructor body, which then overwrites every one of them
    /// with the current global value. These defaults only show through on an instance created
    /// without running this constructor.
    /// </summary>
    public int localTotalUnlockedWorlds = 5;

    public bool localIsBGMEnabled = true;
    public bool localIsSFXEnabled = true;
    /// <summary>
    /// Language code that LoadingEvents.UpdateLanguage compares against fixed codes such as "EN" or
    /// "ES" to choose the headphone hint.
    /// </summary>
    public string localLanguage = "EN";
    public int localLangIndex = 1;

    /// <summary>
    /// Set to true by WorldInteraction once level 0 is picked during the first visit; while false,
    /// the tutorial arrow is searched for and moved.
    /// </summary>
    public bool localHasCompletedWorldTutorial;
    /// <summary>
    /// Click counters copied as plain totals, with no limit applied here.
    /// </summary>
    public int localTotalClick;

    public bool localHasCompletedBaseGame;
    public int localWrongTotalClick;

    /// <summary>
    /// Per-level progress values that WorldProperties adds up per world. For example, Forest levels
    /// 1 and 2 at 3 and 2 with the rest at 0 show as "5".
    /// </summary>
    public int localForest_Level_1_Progress;
    public int localForest_Level_2_Progress;
    public int localForest_Level_3_Progress;
    public int localForest_Level_4_Progress;
    public int localForest_Level_5_Progress;
    public int localForest_Level_6_Progress;
    public int localForest_Level_7_Progress;
    public int localForest_Level_8_Progress;
    public int localForest_Level_9_Progress;
    public int localForest_Level_10_Progress;

    public int localBeach_Level_1_Progress;
    public int localBeach_Level_2_Progress;
    public int localBeach_Level_3_Progress;
    public int localBeach_Level_4_Progress;
    public int localBeach_Level_5_Progress;
    public int localBeach_Level_6_Progress;
    public int localBeach_Level_7_Progress;
    public int localBeach_Level_8_Progress;
    public int localBeach_Level_9_Progress;
    public int localBeach_Level_10_Progress;

    public int localSpooky_Level_1_Progress;
    public int localSpooky_Level_2_Progress;
    public int localSpooky_Level_3_Progress;
    public int localSpooky_Level_4_Progress;
    public int localSpooky_Level_5_Progress;
    public int localSpooky_Level_6_Progress;
    public int localSpooky_Level_7_Progress;
    public int localSpooky_Level_8_Progress;
    public int localSpooky_Level_9_Progress;
    public int localSpooky_Level_10_Progress;

    public int localJapan_Level_1_Progress;
    public int localJapan_Level_2_Progress;
    public int localJapan_Level_3_Progress;
    public int localJapan_Level_4_Progress;
    public int localJapan_Level_5_Progress;
    public int localJapan_Level_6_Progress;
    public int localJapan_Level_7_Progress;
    public int localJapan_Level_8_Progress;
    public int localJapan_Level_9_Progress;
    public int localJapan_Level_10_Progress;

    public int localSnow_Level_1_Progress;
    public int localSnow_Level_2_Progress;
    public int localSnow_Level_3_Progress;
    public int localSnow_Level_4_Progress;
    public int localSnow_Level_5_Progress;
    public int localSnow_Level_6_Progress;
    public int localSnow_Level_7_Progress;
    public int localSnow_Level_8_Progress;
    public int localSnow_Level_9_Progress;
    public int localSnow_Level_10_Progress;
   
    /// <summary>
    /// World lock status: WorldInteraction opens the shop for 0 and enters the world's levels for
    /// 1. Forest starts at 1 so it is open on a fresh save.
    /// </summary>
    public int localForest_World_Status = 1;
    public int localBeach_World_Status;
    public int localSpooky_World_Status;
    public int localJapanese_World_Status;
    public int localSnow_World_Status;

    //-------------------

    public GameData (GlobalVars global)
    {
        // Reads the static fields of GlobalVars, so the snapshot reflects whatever the globals
        // hold at the moment of construction.
        localSelectedWorld = GlobalVars.selectedWorld;
        localSelectedLevel = GlobalVars.selectedLevel;
        localTotalStars = GlobalVars.totalStars;
        localTotalUnlockedWorlds = GlobalVars.totalUnlockedWorlds;
        
        localIsBGMEnabled = GlobalVars.isBGMEnabled;
        localIsSFXEnabled = GlobalVars.isSFXEnabled;
        localLanguage = GlobalVars.language;

        localHasCompletedWorldTutorial = GlobalVars.hasCompletedWorldTutorial;
        localTotalClick = GlobalVars.totalClick;
        localLangIndex = GlobalVars.langIndex;

        localHasCompletedBaseGame = GlobalVars.hasCompletedBaseGame;
        localWrongTotalClick = GlobalVars.wrongTotalClick;

        // Each level field maps to the global of the same world and number. A mismatch here or in
        // GlobalVars.LoadData would move progress between levels after a reload.
        localForest_Level_1_Progress = GlobalVars.forest_Level_1_Progress;
        localForest_Level_2_Progress = GlobalVars.forest_Level_2_Progress;
        localForest_Level_3_Progress = GlobalVars.forest_Level_3_Progress;
        localForest_Level_4_Progress = GlobalVars.forest_Level_4_Progress;
        localForest_Level_5_Progress = GlobalVars.forest_Level_5_Progress;
        localForest_Level_6_Progress = GlobalVars.forest_Level_6_Progress;
        localForest_Level_7_Progress = GlobalVars.forest_Level_7_Progress;
        localForest_Level_8_Progress = GlobalVars.forest_Level_8_Progress;
        localForest_Level_9_Progress = GlobalVars.forest_Level_9_Progress;
        localForest_Level_10_Progress = GlobalVars.forest_Level_10_Progress;

        localBeach_Level_1_Progress = GlobalVars.beach_Level_1_Progress;
        localBeach_Level_2_Progress = GlobalVars.beach_Level_2_Progress;
        localBeach_Level_3_Progress = GlobalVars.beach_Level_3_Progress;
        localBeach_Level_4_Progress = GlobalVars.beach_Level_4_Progress;
        localBeach_Level_5_Progress = GlobalVars.beach_Level_5_Progress;
        localBeach_Level_6_Progress = GlobalVars.beach_Level_6_Progress;
        localBeach_Level_7_Progress = GlobalVars.beach_Level_7_Progress;
        localBeach_Level_8_Progress = GlobalVars.beach_Level_8_Progress;
        localBeach_Level_9_Progress = GlobalVars.beach_Level_9_Progress;
        localBeach_Level_10_Progress = GlobalVars.beach_Level_10_Progress;

        localSpooky_Level_1_Progress = GlobalVars.spooky_Level_1_Progress;
        localSpooky_Level_2_Progress = GlobalVars.spooky_Level_2_Progress;
        localSpooky_Level_3_Progress = GlobalVars.spooky_Level_3_Progress;
        localSpooky_Level_4_Progress = GlobalVars.spooky_Level_4_Progress;
        localSpooky_Level_5_Progress = GlobalVars.spooky_Level_5_Progress;
        localSpooky_Level_6_Progress = GlobalVars.spooky_Level_6_Progress;
        localSpooky_Level_7_Progress = GlobalVars.spooky_Level_7_Progress;
        localSpooky_Level_8_Progress = GlobalVars.spooky_Level_8_Progress;
        localSpooky_Level_9_Progress = GlobalVars.spooky_Level_9_Progress;
        localSpooky_Level_10_Progress = GlobalVars.spooky_Level_10_Progress;

        localJapan_Level_1_Progress = GlobalVars.japan_Level_1_Progress;
        localJapan_Level_2_Progress = GlobalVars.japan_Level_2_Progress;
        localJapan_Level_3_Progress = GlobalVars.japan_Level_3_Progress;
        localJapan_Level_4_Progress = GlobalVars.japan_Level_4_Progress;
        localJapan_Level_5_Progress = GlobalVars.japan_Level_5_Progress;
        localJapan_Level_6_Progress = GlobalVars.japan_Level_6_Progress;
        localJapan_Level_7_Progress = GlobalVars.japan_Level_7_Progress;
        localJapan_Level_8_Progress = GlobalVars.japan_Level_8_Progress;
        localJapan_Level_9_Progress = GlobalVars.japan_Level_9_Progress;
        localJapan_Level_10_Progress = GlobalVars.japan_Level_10_Progress;

        localSnow_Level_1_Progress = GlobalVars.snow_Level_1_Progress;
        localSnow_Level_2_Progress = GlobalVars.snow_Level_2_Progress;
        localSnow_Level_3_Progress = GlobalVars.snow_Level_3_Progress;
        localSnow_Level_4_Progress = GlobalVars.snow_Level_4_Progress;
        localSnow_Level_5_Progress = GlobalVars.snow_Level_5_Progress;
        localSnow_Level_6_Progress = GlobalVars.snow_Level_6_Progress;
        localSnow_Level_7_Progress = GlobalVars.snow_Level_7_Progress;
        localSnow_Level_8_Progress = GlobalVars.snow_Level_8_Progress;
        localSnow_Level_9_Progress = GlobalVars.snow_Level_9_Progress;
        localSnow_Level_10_Progress = GlobalVars.snow_Level_10_Progress;

        // The Japan status pairs localJapanese_World_Status with japanese_World_Status, unlike the
        // level fields, which use the "Japan" spelling.
        localForest_World_Status = GlobalVars.forest_World_Status;
        localBeach_World_Status = GlobalVars.beach_World_Status;
        localSpooky_World_Status = GlobalVars.spooky_World_Status;
        localJapanese_World_Status = GlobalVars.japanese_World_Status;
        localSnow_World_Status = GlobalVars.snow_World_Status;
    }
}
