/*
 * Drives the level-select scene: the first-run tutorial arrow, star totals for each world and
 * level, wrapping navigation, entering a level and coming back, the shop that unlocks a world for
 * stars, and the ending that fifty stars in every world starts. Most tests write a save with
 * SavedProgress and then Start, which resets GlobalVars to a new run's values, so only what the
 * save holds reaches the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
    /// <summary>
    /// The Guider sits on the current selection, so comparing its x with a button's x tells which
    /// world or level is selected.
    /// </summary>
    static Vector3 Guider => Get<Transform>("Guider").position;
    static Vector3 At(string name) => Get<Transform>(name).position;

    /// <summary>
    /// Without this flag, a run starts with the tutorial arrow showing and the Next button and star
    /// total hidden, as the first test checks.
    /// </summary>
    static void TutorialDone() => GlobalVars.hasCompletedWorldTutorial = true;

    [Fact]
    public void FirstRunShowsTheTutorialArrowOnForestAndHidesNavigation()
    {
        Start();
        Do(ToLevelSelect);

        Assert.True(IsActive("ArrowContainer"));
        Assert.Equal(At("Forest").x, At("ArrowContainer").x);
        Assert.Equal(-0.5f, At("ArrowContainer").y);
        Assert.False(IsActive("Next"));
        Assert.False(IsActive("TotalStars"));

        // Picking the first level ends the tutorial: after only 0.1 seconds the arrow is gone and
        // the flag is already saved.
        Do("click Forest\nclick Level_1\nwait 0.1");
        Assert.False(IsActive("ArrowContainer"));
        Assert.True(Saved().localHasCompletedWorldTutorial);
    }

    [Fact]
    public void WorldsShowTheirStarTotalsAndLevelsTheirStars()
    {
        SavedProgress(() =>
        {
            TutorialDone();
            SetProgress("forest", 1, 3);
            SetProgress("forest", 2, 5);
            // 8 = 3 + 5, so the total and Forest's own sum of its level stars both read 8.
            GlobalVars.totalStars = 8;
        });
        Start();
        Do(ToLevelSelect);

        var texts = Look();
        Assert.Equal("8", texts["TotalStars"]);
        Assert.Equal("8", texts["ForestProgress"]);
        Assert.Equal("/50", texts["ForestTotal"]);
        Assert.Equal("Next", texts["NextTxt"]);

        // Key d moves the selection one world right at once, while the camera catches up over
        // time, so the camera is checked only after a second and within 0.1.
        Do("key d");
        Assert.Equal(At("Beach").x, Guider.x);
        Do("wait 1");
        Assert.InRange(At("LevelCamera").x, At("Beach").x - 0.1f, At("Beach").x + 0.1f);
        Do("key a\nclick Forest");
        // Each level shows one active star object per star earned: 3, 5, and none for a level
        // never played.
        Assert.Equal(3, Get<LevelIndicator>("Level_1").Stars.Count(s => s.activeSelf));
        Assert.Equal(5, Get<LevelIndicator>("Level_2").Stars.Count(s => s.activeSelf));
        Assert.Equal(0, Get<LevelIndicator>("Level_3").Stars.Count(s => s.activeSelf));
    }

    [Fact]
    public void WorldAndLevelNavigationWrapAtBothEnds()
    {
        SavedProgress(TutorialDone);
        Start();
        Do(ToLevelSelect);

        // From Forest, key a wraps to Snow, and key d from Snow wraps back to Forest.
        Do("key a");
        Assert.Equal(At("Snow").x, Guider.x);
        Do("key d");
        Assert.Equal(At("Forest").x, Guider.x);

        // Inside a world, Previous on Level_1 wraps to Level_10, and Next from there wraps back to
        // Level_1.
        Do("click Forest\npress Previous");
        Assert.Equal(At("Level_10").x, Guider.x);
        Do("press Next");
        Assert.Equal(At("Level_1").x, Guider.x);
    }

    [Fact]
    public void PicksAWorldAndALevelAndGoesBack()
    {
        SavedProgress(TutorialDone);
        Start();
        Do(ToLevelSelect);

        Do("click Forest");
        Assert.True(IsActive("ForestLevels"));
        Assert.Equal(At("Level_1").x, Guider.x);
        Do("press Back");
        Assert.False(IsActive("ForestLevels"));
        Assert.Equal(At("Forest").x, Guider.x);

        // Two presses of d from Level_1 select Level_3; selectedLevel is zero-based, so it reads
        // 2.
        Do("wait 0.1\nclick Forest\nkey d\nkey d\nclick Level_3\nwait 2.1");
        Assert.Equal("Forest_Level_3", Scene);
        Assert.Equal(2, GlobalVars.selectedLevel);

        // Escape from the level returns with Forest's levels open and Level_3 still selected; a
        // second Escape leads on to Menu.
        Do("wait 4.1\nkey Escape\nwait 2.1");
        Assert.Equal("LevelSelect", Scene);
        Assert.True(IsActive("ForestLevels"));
        Assert.Equal(At("Level_3").x, Guider.x);
        Do("key Escape\nwait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void EnoughStarsUnlockAWorldTakingItsPriceAndSaving()
    {
        // Beach costs 25 here, so 30 stars are enough and paying leaves 5.
        SavedProgress(() => { TutorialDone(); GlobalVars.totalStars = 30; });
        Start();
        Do(ToLevelSelect + "\nkey d\nclick Beach\nwait 0.2");

        Assert.Contains("OpenShop", Get<Animator>("Shop").Triggers);
        Assert.False(GlobalVars.isInputEnabled);
        Assert.Equal("25", Look()["BeachPrice"]);

        // After Yes, the price is taken, Beach's lock is gone, Spooky's price rises to 40, input
        // comes back, and the save holds both the new status and the new total.
        Do("press Yes\nwait 4");
        var texts = Look();
        Assert.Equal("5", texts["TotalStars"]);
        Assert.False(IsActive("BeachLock"));
        Assert.Equal("40", texts["SpookyPrice"]);
        Assert.True(GlobalVars.isInputEnabled);
        GameData saved = Saved();
        Assert.Equal(1, saved.localBeach_World_Status);
        Assert.Equal(5, saved.localTotalStars);
    }

    [Fact]
    public void ShopWithAControllerClampsYesNoAndRefusesTooFewStars()
    {
        // 10 stars fall short of Beach's 25, so Yes must be refused.
        SavedProgress(() => { TutorialDone(); GlobalVars.totalStars = 10; });
        Start();
        Do(ToLevelSelect + "\nkey d\nkey Joystick1Button1\nwait 0.2");
        LevelSelectEvents events = Get<LevelSelectEvents>("LevelSelectEvents");

        // Right moves shopIndex to 2, and two lefts, one from the D-pad and one from the stick,
        // leave it at 1. Index 1 is Yes, whose image has red 0 while hovered.
        Do("axis DPADHorizontal 1");
        Assert.Equal(2, events.shopIndex);
        Do("axis DPADHorizontal -1\naxis Horizontal -1");
        Assert.Equal(1, events.shopIndex);
        Assert.Equal(0f, Get<UnityEngine.UI.Image>("Yes").color.r);

        // Confirming Yes without enough stars shows a refusal for about a second and then the
        // question again, and it changes neither the stars nor the world's status.
        Do("key Joystick1Button1");
        Assert.Equal("Not enough stars!", Look()["SaleDescription"]);
        Do("wait 1.1");
        Assert.Equal("Unlock this world?", Look()["SaleDescription"]);
        Assert.Equal(10, GlobalVars.totalStars);
        Assert.Equal(0, GlobalVars.beach_World_Status);

        // Index 2 is No: confirming it closes the shop and gives input back.
        Do("axis DPADHorizontal 1\nkey Joystick1Button1\nwait 0.2");
        Assert.Contains("CloseShop", Get<Animator>("Shop").Triggers);
        Assert.True(GlobalVars.isInputEnabled);
    }

    [Theory]
    [InlineData(1, "25")]
    [InlineData(2, "40")]
    [InlineData(3, "50")]
    [InlineData(4, "60")]
    public void PriceGrowsWithTheOpenWorlds(int openWorlds, string price)
    {
        // openWorlds counts Forest plus the worlds opened here, so Snow's price runs 25, 40, 50
        // and 60 for one to four open worlds.
        SavedProgress(() =>
        {
            GlobalVars.beach_World_Status = openWorlds > 1 ? 1 : 0;
            GlobalVars.spooky_World_Status = openWorlds > 2 ? 1 : 0;
            GlobalVars.japanese_World_Status = openWorlds > 3 ? 1 : 0;
        });
        Start();
        Do(ToLevelSelect);
        Assert.Equal(price, Look()["SnowPrice"]);
    }

    [Fact]
    public void EndingNeedsFiftyStarsInEveryWorld()
    {
        // With one Snow level at 4 stars, Snow holds 49 of its 50, so the ending does not start
        // and input stays on.
        SavedProgress(() =>
        {
            EveryLevelComplete();
            SetProgress("snow", 10, 4);
        });
        Start();
        Do(ToLevelSelect + "\nwait 2.1");
        Assert.Equal("LevelSelect", Scene);
        Assert.False(GlobalVars.allInputDisabled);
    }
}
