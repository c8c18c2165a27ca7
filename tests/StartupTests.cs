/*
 * Covers the start of a run and the save file: the Loading hint in the saved language and the move
 * to Menu, the first save of a run that finds none, progress and sound settings returning in the
 * next run, and every saved field restored. The last test also checks that a save holding any type
 * but GameData is refused on load.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartupTests : GameTest
{
    [Fact]
    public void LoadingShowsTheHintInTheSavedLanguageThenOpensTheMenuKeepingStorage()
    {
        // With ES saved, the hint shows in that language within the first tenth of a second.
        SavedProgress(() => GlobalVars.language = "ES");
        Start();

        Do("wait 0.1");
        Assert.Contains("Platform: PC", Output);
        Assert.Equal("Utiliza audifonos para una mejor experiencia", Look()["IndicationTxt"]);

        // Loading holds through 2.9 seconds and Menu is up by 3.2, which is why ToMenu waits 3.1;
        // the Storage and SteamAchievements objects carry on into Menu.
        Do("wait 2.8");
        Assert.Equal("Loading", Scene);
        Do("wait 0.3");
        Assert.Equal("Menu", Scene);
        Assert.True(IsActive("Storage"));
        Assert.True(IsActive("SteamAchievements"));
    }

    [Fact]
    public void FirstRunWithNoSaveWritesTheFirstOne()
    {
        // With no save file, the first frame writes one with English, Forest open and Beach
        // locked.
        Start();
        string printed = Do("wait 0.1");

        Assert.Contains("File doesnt exist, will create the first one", printed);
        Assert.True(File.Exists(SavePath));
        GameData saved = Saved();
        Assert.Equal("EN", saved.localLanguage);
        Assert.Equal(1, saved.localForest_World_Status);
        Assert.Equal(0, saved.localBeach_World_Status);
        Assert.Equal(5, saved.localTotalUnlockedWorlds);
    }

    [Fact]
    public void StarsSoundAndProgressComeBackInTheNextRun()
    {
        Start();
        Do(ToMenu + "\nkey Joystick1Button3");
        Do("press Start\nwait 2.1\nclick Forest\nclick Level_1\nwait 2.1\nwait 4.1");
        Do("click Hidden 1\nclick Hidden 2\nkey Escape\nwait 2.1");
        Assert.Equal("LevelSelect", Scene);

        // Start resets GlobalVars, so the muted music, its sprite and the two Forest stars can
        // only come back through the save.
        Start();
        Do(ToMenu);
        Assert.False(GlobalVars.isBGMEnabled);
        Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
        Do("press Start\nwait 2.1");
        var texts = Look();
        Assert.Equal("2", texts["TotalStars"]);
        Assert.Equal("2", texts["ForestProgress"]);
        Assert.Equal(2, System.Array.FindAll(Get<LevelIndicator>("Level_1").Stars, s => s.activeSelf).Length);
    }

    [Fact]
    public void EverySavedValueIsRestoredByTheNextRun()
    {
        SavedProgress(() =>
        {
            GlobalVars.selectedWorld = 3;
            GlobalVars.selectedLevel = 6;
            GlobalVars.totalStars = 42;
            GlobalVars.isBGMEnabled = false;
            GlobalVars.isSFXEnabled = false;
            GlobalVars.language = "KR";
            GlobalVars.langIndex = 6;
            GlobalVars.hasCompletedWorldTutorial = true;
            GlobalVars.hasCompletedBaseGame = true;
            GlobalVars.totalClick = 77;
            GlobalVars.wrongTotalClick = 12;
            GlobalVars.japanese_World_Status = 1;
            GlobalVars.snow_Level_10_Progress = 4;
            GlobalVars.beach_Level_3_Progress = 2;
        });
        Start();
        Do("wait 0.1");

        Assert.Equal(3, GlobalVars.selectedWorld);
        Assert.Equal(6, GlobalVars.selectedLevel);
        Assert.Equal(42, GlobalVars.totalStars);
        Assert.False(GlobalVars.isBGMEnabled);
        Assert.False(GlobalVars.isSFXEnabled);
        Assert.Equal("KR", GlobalVars.language);
        Assert.Equal(6, GlobalVars.langIndex);
        Assert.True(GlobalVars.hasCompletedWorldTutorial);
        Assert.True(GlobalVars.hasCompletedBaseGame);
        Assert.Equal(77, GlobalVars.totalClick);
        Assert.Equal(12, GlobalVars.wrongTotalClick);
        Assert.Equal(1, GlobalVars.japanese_World_Status);
        // Only Japanese was opened, so Beach must come back as 0.
        Assert.Equal(0, GlobalVars.beach_World_Status);
        Assert.Equal(4, GlobalVars.snow_Level_10_Progress);
        Assert.Equal(2, GlobalVars.beach_Level_3_Progress);
        // The hint follows the restored KR language.
        Assert.Equal("최상의 경험을 위해 헤드폰을 사용하세요.", Look()["IndicationTxt"]);

        // A List<int> in the save file fails the binder's GameData-only check, so LoadData throws
        // SerializationException instead of returning any object.
        using (FileStream stream = File.Create(SavePath))
        {
            new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<int> { 1 });
        }
        Assert.Throws<SerializationException>(() => LocalStorage.LoadData());
    }
}
