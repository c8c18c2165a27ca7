/*
 * Plays Forest levels: finding hidden differences and clicking wrong objects, the stars and saves
 * that follow, moving on to the next level or back to level select, the camera controls and their
 * tutorial, the Switch virtual mouse, music and ambience volume, and the Steam achievements that
 * play earns. Each difference is a twin pair, Hidden in one view and Hidden_Ref in the other, and
 * clicking either member counts it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// A found difference has every material of its renderer named Gold; n picks the n-th active
    /// object with that name.
    /// </summary>
    static bool Golden(string name, int n = 1) => Get<MeshRenderer>(name, n).materials.All(m => m.name == "Gold");

    [Fact]
    public void FindingDifferencesLightsBothTwinsCountsAndOpensTheNextLevel()
    {
        Start();
        Do(ToForestLevel1);
        Assert.Equal("Forest_Level_1", Scene);

        // Clicking Hidden 1 lights both it and Hidden_Ref 1 and plays the first Sparkles, but
        // leaves Hidden 2 unlit.
        Do("click Hidden 1\nwait 0.1");
        Assert.True(Golden("Hidden", 1));
        Assert.True(Golden("Hidden_Ref", 1));
        Assert.True(Get<ParticleSystem>("Sparkles", 1).isPlaying);
        Assert.False(Golden("Hidden", 2));
        var texts = Look();
        Assert.Equal("4", texts["SpotsLeft"]);
        Assert.Equal("1/5", texts["FoundCount"]);

        // A find drops SpotsLeft to 4 and raises FoundCount to 1/5; the wrong click on Tree drops
        // SpotsLeft again, to 3, but leaves FoundCount alone.
        Do("click Tree");
        texts = Look();
        Assert.Equal("3", texts["SpotsLeft"]);
        Assert.Equal("1/5", texts["FoundCount"]);

        Do("click Hidden 2\nclick Hidden_Ref 3\nclick Hidden 4\nclick Hidden_Ref 5");
        Assert.Equal("5/5", Look()["FoundCount"]);
        // The fifth find saves at once: 5 stars for the level and 5 in the total, before the level
        // ends.
        GameData saved = Saved();
        Assert.Equal(5, saved.localForest_Level_1_Progress);
        Assert.Equal(5, saved.localTotalStars);

        // 6.1 seconds after the last find, the next level loads, and the saved selectedLevel is
        // the zero-based 1 of Level_2.
        Do("wait 6.1");
        Assert.Equal("Forest_Level_2", Scene);
        Assert.Equal(1, Saved().localSelectedLevel);
    }

    [Fact]
    public void LastLevelOfAWorldGoesBackToLevelSelect()
    {
        // The zero-based selectedLevel 9 is Level_10, the last of the world, so finishing it leads
        // back to LevelSelect instead of to a next level.
        SavedProgress(() => { GlobalVars.hasCompletedWorldTutorial = true; GlobalVars.selectedLevel = 9; });
        Start();
        Do(ToLevelSelect + "\nclick Level_10\nwait 2.1\nwait 4.1");
        Assert.Equal("Forest_Level_10", Scene);

        Do(FindAll + "\nwait 6.1");
        Assert.Equal("LevelSelect", Scene);
        Assert.Equal(5, GlobalVars.forest_Level_10_Progress);
    }

    [Fact]
    public void StarsCountOnlyAboveTheLevelsBest()
    {
        // A replay scores only the stars beyond the level's best: with 3 saved, finding 2 leaves
        // both values at 3, and finding 4 raises the level to 4 and the total by one, to 4.
        SavedProgress(() =>
        {
            GlobalVars.hasCompletedWorldTutorial = true;
            GlobalVars.selectedLevel = 0;
            GlobalVars.forest_Level_1_Progress = 3;
            GlobalVars.totalStars = 3;
        });
        Start();
        Do(ToLevelSelect + "\nclick Level_1\nwait 6.2\nclick Hidden 1\nclick Hidden 2\nkey Escape\nwait 2.1");
        Assert.Equal(3, Saved().localTotalStars);
        Assert.Equal(3, Saved().localForest_Level_1_Progress);

        Do("click Level_1\nwait 6.2\nclick Hidden 1\nclick Hidden 2\nclick Hidden 3\nclick Hidden 4\nkey Escape\nwait 2.1");
        Assert.Equal(4, Saved().localTotalStars);
        Assert.Equal(4, Saved().localForest_Level_1_Progress);
    }

    [Fact]
    public void ControlsTutorialStreamingFullScreenAndEscape()
    {
        Start();
        Do(ToForestLevel1);
        Camera main = Get<Camera>("Main Camera"), second = Get<Camera>("SecondCamera");
        Transform view = Get<Transform>("BaseGO"), secondView = Get<Transform>("SecondBaseGO");
        Animator instructions = Get<Animator>("InstructionObject");
        // The four held keys take the instructions through RotateRight, ZoomIn and ZoomOut to
        // Inactive, and TutoArrow then shows until the first find.
        Assert.Equal(new[] { "Active" }, instructions.Triggers);

        Do("hold A 1.1\nhold D 1.1\nhold W 1.1\nhold S 1.1\nwait 0.1");
        Assert.Equal(new[] { "Active", "RotateRight", "ZoomIn", "ZoomOut", "Inactive" }, instructions.Triggers);
        Assert.True(IsActive("TutoArrow"));
        Do("click Hidden 1\nwait 0.1");
        Assert.False(IsActive("TutoArrow"));

        Do("hold A 0.5");
        // Rotating turns both views together, so their y angles stay equal.
        Assert.Equal(view.rotation.eulerAngles.y, secondView.rotation.eulerAngles.y);
        Do("hold W 10");
        // Ten seconds of holding reach the zoom limits: W stops at an orthographic size just under
        // 5, S at about 16, and the second camera follows the main one.
        Assert.InRange(main.orthographicSize, 4.9f, 5f);
        Assert.Equal(main.orthographicSize, second.orthographicSize);
        Do("hold S 10");
        Assert.InRange(main.orthographicSize, 16f, 16.1f);

        // Each T toggles the Panel, first ON and then OFF.
        Do("key T\nkey T");
        Assert.Equal(new[] { "ON", "OFF" }, Get<Animator>("Panel").Triggers);

        // Each camera starts on half the screen; FullScreen hides GameUI and widens both to the
        // full width.
        Assert.Equal(0.5f, main.rect.width);
        Assert.Equal(0.5f, second.rect.width);
        Do("press FullScreen");
        Assert.False(IsActive("GameUI"));
        Assert.Equal(1f, main.rect.width);
        Assert.Equal(1f, second.rect.width);

        Do("key Escape\nwait 2.1");
        Assert.Equal("LevelSelect", Scene);
        // Escape saves what was found, so one difference gives the level 1 star.
        Assert.Equal(1, Saved().localForest_Level_1_Progress);
    }

    [Fact]
    public void SwitchVirtualMouseMovesWithTheStickAndClicksAndBGoesBack()
    {
        Start("Loading", switchMode: true);
        // In Switch mode, Joystick1Button1 confirms each step: Start in the menu, then Forest,
        // then Level_1.
        Do(ToMenu + "\nkey Joystick1Button1\nwait 2.1\nkey Joystick1Button1\nwait 0.1\nkey Joystick1Button1\nwait 2.1\nwait 4.1");
        Assert.Equal("Forest_Level_1", Scene);
        Transform mouse = Get<Transform>("VirtualMouse");
        float startX = mouse.position.x;

        // Full right on the stick for half a second moves the virtual mouse 230 to 240 units,
        // about 470 a second.
        Do("axis Horizontal 1 0.5");
        Assert.InRange(mouse.position.x - startX, 230f, 240f);
        // Point puts the virtual mouse on Hidden 2 and button 1 clicks there; in this mode the
        // exit hint reads (B).
        Do("point Hidden 2\nkey Joystick1Button1");
        Assert.Equal("1/5", Look()["FoundCount"]);
        Assert.Equal("(B)", Look()["EscTxT"]);
        // Fifteen minutes of idle play must print no exception.
        Assert.DoesNotContain("Exception", Do("wait 900"));

        Do("key Joystick1Button0\nwait 2.1");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void MusicFadesWithTheLevelAndAmbienceSoundsWhilePlaying()
    {
        Start();
        Do(ToLevelSelect + "\nclick Forest\nclick Level_1\nwait 2.1");
        // The music fades in as the level starts: between 0.2 and 0.6 after one second, and at
        // full volume after four.
        AudioSource music = Get<AudioSource>("BGM"), ambience = Get<AudioSource>("Ambience");
        Do("wait 1");
        Assert.True(music.isPlaying);
        Assert.InRange(music.volume, 0.2f, 0.6f);
        Do("wait 3.1");
        Assert.Equal(1f, music.volume);

        // A minute of play is enough for an ambience effect to be printed.
        string printed = Do("wait 60");
        Assert.Contains("Playing SFX:", printed);
        Assert.True(ambience.isPlaying);

        float ambienceVolume = ambience.volume;
        // Within a second of the fifth find, both the music and the ambience fade down.
        Do(FindAll + "\nwait 1");
        Assert.True(music.volume < 0.7f);
        Assert.True(ambience.volume < ambienceVolume);
    }

    [Fact]
    public void SteamGetsTheAchievementsThatTheScriptsTrigger()
    {
        Start();
        // Buttons 2 and 3 mute sound and music in the menu; ACH_MUTE_GAME is printed by the time
        // the level has started.
        Do(ToMenu + "\nkey Joystick1Button2\nkey Joystick1Button3");
        string printed = Do("press Start\nwait 2.1\nclick Forest\nclick Level_1\nwait 2.1\nwait 4.1");
        Assert.Contains("Steam achievement unlocked: ACH_MUTE_GAME", printed);

        // A clean first level, with the tutorial and no zoom, earns three achievements, and
        // ACH_FIND_ALL_NO_ERRORS is printed just once.
        printed = Do(FindAll);
        Assert.Equal(1, Count(printed, "Steam achievement unlocked: ACH_FIND_ALL_NO_ERRORS"));
        Assert.Contains("Steam achievement unlocked: ACH_FIND_ALL_TUTORIAL", printed);
        Assert.Contains("Steam achievement unlocked: ACH_FIND_NO_ZOOM", printed);
    }

    [Fact]
    public void HundredthWrongClickReachesSteamOnceAndIsSaved()
    {
        // Two wrong clicks from a saved 99 cross 100: the achievement prints once, the save holds
        // 100 and the SteamAchievements flag is set.
        SavedProgress(() => GlobalVars.wrongTotalClick = 99);
        Start();
        string printed = Do(ToForestLevel1 + "\nclick Tree\nclick Bench");
        Assert.Equal(1, Count(printed, "ACH_FAIL_100_TIMES"));
        Assert.Equal(100, Saved().localWrongTotalClick);
        Assert.True(Get<SteamAchievements>("SteamAchievements").FAIL_100_TIMES_STATUS);
    }
}
