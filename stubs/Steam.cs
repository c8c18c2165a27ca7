// Stand-in for Steam: Steamworks.NET's SteamManager script and Steamworks.SteamUserStats, with the Steam client
// behind them taken as running. The achievements of the run are kept in memory; each is printed the first time it is set.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized => true;
}

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> achieved = new HashSet<string>();

        public static bool SetAchievement(string pchName)
        {
            if (achieved.Add(pchName)) Console.WriteLine("Steam achievement unlocked: " + pchName);
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = achieved.Contains(pchName);
            return true;
        }

        public static bool StoreStats() => true;

        internal static void Reset() => achieved.Clear();
    }
}
