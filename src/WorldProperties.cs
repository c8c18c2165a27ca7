/*
 * Shows a world's collected progress on its card. On Awake, and whenever RefreshWorldProgress is
 * called again, it picks the block for worldID 0 to 4 and adds that world's ten level progress
 * globals. It writes the sum to worldProgressText and "/" plus totalLevels times 5 to
 * worldTotalText. The values come from GlobalVars statics, so they must already be loaded when
 * this refresh runs. A worldID outside 0 to 4 leaves the progress text untouched but still sets
 * the total.
 */
using TMPro;
using UnityEngine;

public class WorldProperties : MonoBehaviour
{
    
    /// <summary>
    /// Selects which world's globals are summed; WorldInteraction also matches it against the
    /// selector's worldIndex.
    /// </summary>
    public int worldID;
    /// <summary>
    /// Offset that WorldInteraction adds to a level's ID plus one to get the number passed to
    /// PickLevel.
    /// </summary>
    public int worldValue;
    public string worldName;
    /// <summary>
    /// Sets the denominator here, and is copied to GlobalVars.maxLevels and the selector's
    /// maxLevelIndex when the world is entered.
    /// </summary>
    public int totalLevels;
    public bool isUnlocked;
    public bool isNew;
    /// <summary>
    /// Activated by WorldInteraction.AccessToWorldLevels when the world is opened.
    /// </summary>
    public GameObject worldContainerGO;

    [Header("Game UI Objects")]
    public TextMeshProUGUI worldProgressText;
    public TextMeshProUGUI worldTotalText;

    //Local variables
    private int world_Forest_Progress;
    /// <summary>
    /// Each field only holds the latest sum for its world, and only one of them is set per
    /// instance.
    /// </summary>
    private int world_Beach_Progress;
    private int world_Spooky_Progress;
    private int world_Japan_Progress;
    private int world_Snow_Progress;

    //---------------

    public void Awake()
    {
        RefreshWorldProgress();
    }

    public void RefreshWorldProgress()
    {
        //Calculates the world progress
        //Forest
        if (worldID == 0)
        {
            // Always sums exactly ten level fields, whatever totalLevels says. For example, Forest
            // progress of 3, 3 and 1 on levels 1 to 3 gives 7.
            world_Forest_Progress = GlobalVars.forest_Level_1_Progress + GlobalVars.forest_Level_2_Progress + GlobalVars.forest_Level_3_Progress + GlobalVars.forest_Level_4_Progress + GlobalVars.forest_Level_5_Progress +
            GlobalVars.forest_Level_6_Progress + GlobalVars.forest_Level_7_Progress + GlobalVars.forest_Level_8_Progress + GlobalVars.forest_Level_9_Progress + GlobalVars.forest_Level_10_Progress;

            worldProgressText.text = world_Forest_Progress + "";    // Displays the progress via a + ""
        }

        //Beach
        if (worldID == 1)
        {
            world_Beach_Progress = GlobalVars.beach_Level_1_Progress + GlobalVars.beach_Level_2_Progress + GlobalVars.beach_Level_3_Progress + GlobalVars.beach_Level_4_Progress + GlobalVars.beach_Level_5_Progress +
            GlobalVars.beach_Level_6_Progress + GlobalVars.beach_Level_7_Progress + GlobalVars.beach_Level_8_Progress + GlobalVars.beach_Level_9_Progress + GlobalVars.beach_Level_10_Progress;

            worldProgressText.text = world_Beach_Progress + "";    // Displays the progress via a + ""
        }

        //Spooky
        if (worldID == 2)
        {
            world_Spooky_Progress = GlobalVars.spooky_Level_1_Progress + GlobalVars.spooky_Level_2_Progress + GlobalVars.spooky_Level_3_Progress + GlobalVars.spooky_Level_4_Progress + GlobalVars.spooky_Level_5_Progress +
            GlobalVars.spooky_Level_6_Progress + GlobalVars.spooky_Level_7_Progress + GlobalVars.spooky_Level_8_Progress + GlobalVars.spooky_Level_9_Progress + GlobalVars.spooky_Level_10_Progress;

            worldProgressText.text = world_Spooky_Progress + "";    // Displays the progress via a + ""
        }

        //Japan
        if (worldID == 3)
        {
            world_Japan_Progress = GlobalVars.japan_Level_1_Progress + GlobalVars.japan_Level_2_Progress + GlobalVars.japan_Level_3_Progress + GlobalVars.japan_Level_4_Progress + GlobalVars.japan_Level_5_Progress +
            GlobalVars.japan_Level_6_Progress + GlobalVars.japan_Level_7_Progress + GlobalVars.japan_Level_8_Progress + GlobalVars.japan_Level_9_Progress + GlobalVars.japan_Level_10_Progress;

            worldProgressText.text = world_Japan_Progress + "";    // Displays the progress via a + ""
        }

        //Snow
        if (worldID == 4)
        {
            world_Snow_Progress = GlobalVars.snow_Level_1_Progress + GlobalVars.snow_Level_2_Progress + GlobalVars.snow_Level_3_Progress + GlobalVars.snow_Level_4_Progress + GlobalVars.snow_Level_5_Progress +
            GlobalVars.snow_Level_6_Progress + GlobalVars.snow_Level_7_Progress + GlobalVars.snow_Level_8_Progress + GlobalVars.snow_Level_9_Progress + GlobalVars.snow_Level_10_Progress;

            worldProgressText.text = world_Snow_Progress + "";    // Displays the progress via a + ""
        }
        

        // For totalLevels 10 this shows "/50", so it reads "7/50" next to the progress text.
        worldTotalText.text = "/" + (totalLevels * 5); //Displays the */15 of this instance of world
    }
}
