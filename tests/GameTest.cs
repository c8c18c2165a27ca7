// Test support: plays the game in this process through the host (its scene builders, frames and commands),
// one run at a time, each from a fresh save folder and with the scripts' static state as a new run has it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    /// <summary>
    /// The loading scene is still up at 2.9 s and has become Menu by 3.2 s, so 3.1 s falls between
    /// the two.
    /// </summary>
    public const string ToMenu = "wait 3.1";
    public const string ToLevelSelect = "wait 3.1\npress Start\nwait 2.1";
    public const string ToForestLevel1 = ToLevelSelect + "\nclick Forest\nclick Level_1\nwait 2.1\nwait 4.1";
    public const string FindAll = "click Hidden 1\nclick Hidden 2\nclick Hidden_Ref 3\nclick Hidden 4\nclick Hidden_Ref 5";

    /// <summary>
    /// Taken once, when the class is first used and before any run has changed them: every static
    /// field in the game's assembly that is neither const nor readonly. Restoring them gives each
    /// run the statics of a new run.
    /// </summary>
    static readonly List<(FieldInfo field, object value)> newRun = typeof(GlobalVars).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    readonly TextWriter console = Console.Out;
    /// <summary>
    /// A new GUID per test instance, so no two runs share a save.
    /// </summary>
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "ftd-tests-" + Guid.NewGuid());
    StringWriter output = new StringWriter();

    protected GameTest()
    {
        Directory.CreateDirectory(saveFolder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
    }

    public void Dispose()
    {
        // The console is restored first because Start pointed it at a writer that dies with the
        // test.
        Console.SetOut(console);
        Directory.Delete(saveFolder, true);
    }

    /// <summary>
    /// This only matches the game's save if the host roots persistentDataPath at saveFolder; the
    /// file name is the one LocalStorage uses.
    /// </summary>
    protected string SavePath => Path.Combine(saveFolder, "gamedata.save");
    protected static string Scene => Engine.SceneName;
    protected string Output => output.ToString();

    /// <summary>A new run of the game, from Loading unless told otherwise.</summary>
    protected void Start(string scene = "Loading", bool switchMode = false)
    {
        // This resets the statics but not the save folder, so a second Start in one test begins as
        // a new run that sees only what was saved.
        foreach (var (field, value) in newRun) field.SetValue(null, value);
        output = new StringWriter();
        Console.SetOut(output);
        HostRunner.Start(scene, switchMode);
    }

    /// <summary>Runs host commands, one a line; returns what they printed.</summary>
    protected string Do(string commands)
    {
        // The current length is noted so that only the text these commands print is returned.
        int from = output.GetStringBuilder().Length;
        foreach (string line in commands.Split('\n')) HostRunner.Execute(line);
        return output.ToString().Substring(from);
    }

    /// <summary>The texts that `look` shows, by object name (the first of each name).</summary>
    protected Dictionary<string, string> Look()
    {
        var texts = new Dictionary<string, string>();
        // Each line reads "name: text". A nonempty line without ": " gives IndexOf -1, and
        // Substring then throws.
        foreach (string line in Do("look").Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            int colon = line.IndexOf(": ");
            // TryAdd keeps the first object of each name and drops later ones.
            texts.TryAdd(line.Substring(0, colon), line.Substring(colon + 2));
        }
        return texts;
    }

    /// <summary>Writes a save as an earlier run would have left it.</summary>
    protected static void SavedProgress(Action set)
    {
        // Statics are reset first, so the save differs from a new run only in what `set` changes.
        foreach (var (field, value) in newRun) field.SetValue(null, value);
        set();
        LocalStorage.SaveData(null);
    }

    protected static void SetProgress(string world, int level, int stars)
    {
        // The field name is built from the arguments, e.g. ("forest", 3) becomes
        // forest_Level_3_Progress. A name with no public static field gives null here, and
        // SetValue then throws.
        typeof(GlobalVars).GetField($"{world}_Level_{level}_Progress").SetValue(null, stars);
    }

    /// <summary>Every level of every world at five stars.</summary>
    protected static void EveryLevelComplete()
    {
        // 5 worlds × 10 levels × 5 stars = 250 stars, or 50 per world.
        foreach (string world in new[] { "forest", "beach", "spooky", "japan", "snow" })
            for (int level = 1; level <= 10; level++) SetProgress(world, level, 5);
    }

    protected static GameData Saved() => LocalStorage.LoadData();

    protected static T Get<T>(string name, int n = 1) =>
        Engine.ActiveObjects.Where(go => go.name == name).Skip(n - 1).First().GetComponent<T>();

    protected static bool IsActive(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// This counts occurrences that don't overlap: "xabyab" split on "ab" gives three pieces, so 2.
    /// </summary>
    protected static int Count(string text, string part) => text.Split(part).Length - 1;
}
