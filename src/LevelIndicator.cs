/*
 * Shows how many stars a level has earned each time its object is enabled. worldRef selects one of
 * five groups of progress counters held in GlobalVars, levelRef selects one of the ten counters in
 * that group, and the loop activates that many leading entries of Stars. Stars are only switched
 * on here, so any already active stay active. A worldRef outside 0 to 4 or a levelRef outside 0 to
 * 9 changes nothing.
 */
using UnityEngine;

public class LevelIndicator : MonoBehaviour
{
    /// <summary>
    /// Zero-based world index: 0 forest, 1 beach, 2 spooky, 3 japan, 4 snow, matching the
    /// GlobalVars counter prefixes.
    /// </summary>
    public int worldRef;
    /// <summary>
    /// Zero-based level index, one below the number in the counter name: levelRef 0 reads
    /// _Level_1_Progress and 9 reads _Level_10_Progress.
    /// </summary>
    public int levelRef;
    /// <summary>
    /// Stars in display order; entry i turns on when the counter is greater than i, so the array
    /// must hold at least as many entries as the largest counter or indexing throws
    /// IndexOutOfRangeException.
    /// </summary>
    public GameObject[] Stars;

    /// <summary>
    /// Runs on every enable rather than once, so re-showing the indicator reads the counters as
    /// they are at that moment. The checks are separate ifs, yet at most one inner block runs
    /// because each compares a single value.
    /// </summary>
    public void OnEnable()
    {
        // Forest group; its ten branches differ only in which forest counter bounds the loop.
        if(worldRef == 0)
        {
            // With forest_Level_1_Progress at 3, the loop runs i = 0, 1, 2 and activates Stars[0]
            // through Stars[2].
            if(levelRef == 0)
            {
                // A counter of zero or below fails the first test, so no star is touched.
                for(int i = 0; i < GlobalVars.forest_Level_1_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Second forest level; a counter of 1 activates Stars[0] alone.
            if(levelRef == 1)
            {
                for(int i = 0; i < GlobalVars.forest_Level_2_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 2)
            {
                for(int i = 0; i < GlobalVars.forest_Level_3_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 3)
            {
                for(int i = 0; i < GlobalVars.forest_Level_4_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 4)
            {
                for(int i = 0; i < GlobalVars.forest_Level_5_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // levelRef 5 maps to the sixth forest counter, not the fifth.
            if(levelRef == 5)
            {
                for(int i = 0; i < GlobalVars.forest_Level_6_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 6)
            {
                for(int i = 0; i < GlobalVars.forest_Level_7_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // levelRef 7 pairs with forest_Level_8_Progress.
            if(levelRef == 7)
            {
                for(int i = 0; i < GlobalVars.forest_Level_8_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 8)
            {
                for(int i = 0; i < GlobalVars.forest_Level_9_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Tenth forest level, the highest levelRef handled in this group.
            if(levelRef == 9)
            {
                for(int i = 0; i < GlobalVars.forest_Level_10_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }
        }

        // Beach group, the same per-level pattern over the beach_ counters.
        if(worldRef == 1)
        {
            // A beach_Level_1_Progress of 2 lights Stars[0] and Stars[1] and leaves Stars[2] as it
            // was.
            if(levelRef == 0)
            {
                for(int i = 0; i < GlobalVars.beach_Level_1_Progress; i++)
                {
                    // Activation goes by index from 0 upward, so earned stars fill from the first
                    // slot.
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 1)
            {
                for(int i = 0; i < GlobalVars.beach_Level_2_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 2)
            {
                for(int i = 0; i < GlobalVars.beach_Level_3_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Fourth beach level; beach_Level_4_Progress sets the star count.
            if(levelRef == 3)
            {
                for(int i = 0; i < GlobalVars.beach_Level_4_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 4)
            {
                for(int i = 0; i < GlobalVars.beach_Level_5_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Sixth beach level, through beach_Level_6_Progress.
            if(levelRef == 5)
            {
                for(int i = 0; i < GlobalVars.beach_Level_6_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 6)
            {
                for(int i = 0; i < GlobalVars.beach_Level_7_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 7)
            {
                for(int i = 0; i < GlobalVars.beach_Level_8_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 8)
            {
                for(int i = 0; i < GlobalVars.beach_Level_9_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // A levelRef of 10 or more matches none of these branches, leaving the stars
            // unchanged.
            if(levelRef == 9)
            {
                for(int i = 0; i < GlobalVars.beach_Level_10_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }
        }

        // Spooky group, reading the spooky_ counters level by level.
        if(worldRef == 2)
        {
            // First spooky level; a counter of 4 needs Stars to have at least four entries.
            if(levelRef == 0)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_1_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 1)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_2_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Third spooky level; a counter of 5 lights Stars[0] to Stars[4].
            if(levelRef == 2)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_3_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 3)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_4_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Fifth spooky level, via spooky_Level_5_Progress.
            if(levelRef == 4)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_5_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 5)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_6_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 6)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_7_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Eighth spooky level, via spooky_Level_8_Progress.
            if(levelRef == 7)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_8_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 8)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_9_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Tenth spooky level closes this group.
            if(levelRef == 9)
            {
                for(int i = 0; i < GlobalVars.spooky_Level_10_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }
        }

        // Japan group, checked next with the japan_ counters.
        if(worldRef == 3)
        {
            // First japan level; a counter of 1 shows just the first star.
            if(levelRef == 0)
            {
                for(int i = 0; i < GlobalVars.japan_Level_1_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 1)
            {
                for(int i = 0; i < GlobalVars.japan_Level_2_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 2)
            {
                for(int i = 0; i < GlobalVars.japan_Level_3_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Fourth japan level, bounded by japan_Level_4_Progress.
            if(levelRef == 3)
            {
                for(int i = 0; i < GlobalVars.japan_Level_4_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 4)
            {
                for(int i = 0; i < GlobalVars.japan_Level_5_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // levelRef 5 reads japan_Level_6_Progress, keeping the one-off mapping between index
            // and name.
            if(levelRef == 5)
            {
                for(int i = 0; i < GlobalVars.japan_Level_6_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 6)
            {
                for(int i = 0; i < GlobalVars.japan_Level_7_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // levelRef 7 reads japan_Level_8_Progress.
            if(levelRef == 7)
            {
                for(int i = 0; i < GlobalVars.japan_Level_8_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 8)
            {
                for(int i = 0; i < GlobalVars.japan_Level_9_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Last japan level, read from japan_Level_10_Progress.
            if(levelRef == 9)
            {
                for(int i = 0; i < GlobalVars.japan_Level_10_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }
        }

        // Snow group is the last; a worldRef of 5 or more, or a negative one, skips every block.
        if(worldRef == 4)
        {
            // First snow level; 0 stars earned leaves the loop body unrun.
            if(levelRef == 0)
            {
                for(int i = 0; i < GlobalVars.snow_Level_1_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 1)
            {
                for(int i = 0; i < GlobalVars.snow_Level_2_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 2)
            {
                for(int i = 0; i < GlobalVars.snow_Level_3_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 3)
            {
                for(int i = 0; i < GlobalVars.snow_Level_4_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // levelRef 4 reads the fifth snow counter.
            if(levelRef == 4)
            {
                for(int i = 0; i < GlobalVars.snow_Level_5_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 5)
            {
                for(int i = 0; i < GlobalVars.snow_Level_6_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Seventh snow level, via snow_Level_7_Progress.
            if(levelRef == 6)
            {
                for(int i = 0; i < GlobalVars.snow_Level_7_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 7)
            {
                for(int i = 0; i < GlobalVars.snow_Level_8_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            if(levelRef == 8)
            {
                for(int i = 0; i < GlobalVars.snow_Level_9_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }

            // Final branch of the method, the tenth snow level.
            if(levelRef == 9)
            {
                // With snow_Level_10_Progress at 2, Stars[0] and Stars[1] turn on; entries from
                // Stars[2] onward are left as they were.
                for(int i = 0; i < GlobalVars.snow_Level_10_Progress; i++)
                {
                    Stars[i].SetActive(true);
                }
            }
        }
    }
}
