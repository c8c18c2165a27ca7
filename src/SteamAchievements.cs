/*
 * Mirrors five achievements as flags. At Start, when SteamManager reports initialized, it reads
 * whether each is unlocked into its bool; CompleteSteamAchievement sets and stores the given ID
 * with Steam and then raises the matching flag.
 */
using Steamworks;
using UnityEngine;

// Lives under Storage, so it is kept through every scene. Reports achievements to Steam
// and keeps the flags that the scripts read so as not to ask again.
public class SteamAchievements : MonoBehaviour
{
    public bool FAIL_100_TIMES_STATUS;
    public bool FAIL_500_TIMES_STATUS;
    public bool NO_ZOOM_STATUS;
    public bool ROTATE_20_TIMES_STATUS;
    public bool FIND_ALL_STARS_STATUS;

    void Start()
    {
        // When Steam is not initialized, the flags keep their inspector or default values.
        if (SteamManager.Initialized)
        {
            SteamUserStats.GetAchievement("ACH_FAIL_100_TIMES", out FAIL_100_TIMES_STATUS);
            SteamUserStats.GetAchievement("ACH_FAIL_500_TIMES", out FAIL_500_TIMES_STATUS);
            SteamUserStats.GetAchievement("ACH_FIND_NO_ZOOM", out NO_ZOOM_STATUS);
            SteamUserStats.GetAchievement("ACH_ROTATE_20_TIMES", out ROTATE_20_TIMES_STATUS);
            SteamUserStats.GetAchievement("ACH_FIND_ALL", out FIND_ALL_STARS_STATUS);
        }
    }

    public void CompleteSteamAchievement(string achievementID)
    {
        // Without Steam nothing is sent and no flag changes, so a later call with the same ID
        // sends it again.
        if (!SteamManager.Initialized)
        {
            return;
        }

        SteamUserStats.SetAchievement(achievementID);
        SteamUserStats.StoreStats();

        // An ID outside the five is still sent to Steam but changes no flag.
        if (achievementID == "ACH_FAIL_100_TIMES")
        {
            FAIL_100_TIMES_STATUS = true;
        }

        if (achievementID == "ACH_FAIL_500_TIMES")
        {
            FAIL_500_TIMES_STATUS = true;
        }

        if (achievementID == "ACH_FIND_NO_ZOOM")
        {
            NO_ZOOM_STATUS = true;
        }

        if (achievementID == "ACH_ROTATE_20_TIMES")
        {
            ROTATE_20_TIMES_STATUS = true;
        }

        if (achievementID == "ACH_FIND_ALL")
        {
            FIND_ALL_STARS_STATUS = true;
        }
    }
}
