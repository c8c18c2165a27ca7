/*
 * Plays the ending from a save with fifty stars in every world: the credits scene with its
 * achievement and music, the completed-game flag in the save, the return to Menu and a replay of
 * the credits from there. Also checks that the replay is not offered before completion and that
 * Escape leaves HowToPlay.
 */
using UnityEngine;
using Xunit;

public class CreditsTests : GameTest
{
    [Fact]
    public void FiftyStarsInEveryWorldRollTheCreditsCompleteTheGameAndReturnToTheMenu()
    {
        SavedProgress(() =>
        {
            GlobalVars.hasCompletedWorldTutorial = true;
            EveryLevelComplete();
        });
        Start();
        string printed = Do(ToLevelSelect + "\nwait 2.1");
        Assert.Contains("Steam achievement unlocked: ACH_FIND_ALL", printed);
        Assert.Equal("Credits", Scene);
        Assert.True(Get<AudioSource>("CreditsMusic").isPlaying);
        Assert.False(IsActive("ExitCanvas"));

        Do("wait 3.1");
        Assert.Equal("Produced by", Look()["CreditTitle"]);
        // About 33 seconds into the credits, the save already marks the base game complete, before
        // the run goes back to Menu.
        Do("wait 30");
        Assert.True(Saved().localHasCompletedBaseGame);
        Do("wait 2.1");
        Assert.Equal("Menu", Scene);
        Assert.True(IsActive("Credits"));

        // Once the game is complete, Joystick1Button6 replays the credits from Menu; this time the
        // Exit prompt shows and Escape leads back.
        Do("key Joystick1Button6\nwait 2.1");
        Assert.Equal("Credits", Scene);
        Assert.Equal("Exit", Look()["ExitTxT"]);
        Do("key Escape\nwait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void CreditsAreNotOfferedBeforeTheGameIsComplete()
    {
        Start();
        Do(ToMenu + "\nkey Joystick1Button6\nwait 2.1");
        Assert.Equal("Menu", Scene);
        Assert.False(IsActive("Credits"));
    }

    [Fact]
    public void HowToPlayEscapeReturnsToTheMenu()
    {
        Start("HowToPlay");
        Do("key Escape\nwait 1.1");
        Assert.Equal("Menu", Scene);
    }
}
