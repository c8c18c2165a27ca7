/*
 * Drives the main menu: moving the hover between Start, Language and Exit with the stick, the
 * D-pad and the mouse, wrapping at both ends, the language list and its confirmation, the music
 * and sound switches with their saved state, and the Switch menu without Exit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// The hovered option's image has red 0, and the tests read the hover from that.
    /// </summary>
    static bool Hovered(string option) => Get<Image>(option).color.r == 0f;

    [Fact]
    public void MovesBetweenOptionsWithStickDpadAndMouseAndExitQuits()
    {
        Start();
        Do(ToMenu);
        Assert.True(Hovered("Start"));

        // Vertical -1, from either the stick or the D-pad, moves the hover down one option; point
        // moves it to the named option.
        Do("axis Vertical -1");
        Assert.True(Hovered("Language"));
        Assert.False(Hovered("Start"));
        Do("axis DPADVertical -1");
        Assert.True(Hovered("Exit"));
        Do("point Start");
        Assert.True(Hovered("Start"));

        // Confirming the hovered Exit ends the game after the 2.1-second transition.
        Do("key Joystick1Button1\nwait 2.1");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void StartOpensLevelSelect()
    {
        Start();
        Do(ToMenu + "\nkey Joystick1Button1\nwait 2.1");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void MenuAndLanguageListWrapAtBothEnds()
    {
        Start();
        // DPADVertical 1 moves up, so from Start, at the top, it wraps to Exit, and down from Exit
        // wraps back to Start.
        Do(ToMenu + "\naxis DPADVertical 1");
        Assert.True(Hovered("Exit"));
        Do("axis DPADVertical -1");
        Assert.True(Hovered("Start"));

        // The list opens at langIndex 2; two ups go 2, 1, 11, wrapping from 1 to 11 and marking IT
        // with LangHover, and a down goes back to 1.
        Do("press Language");
        Assert.Equal(2, GlobalVars.langIndex);
        Do("axis DPADVertical 1\naxis DPADVertical 1");
        Assert.Equal(11, GlobalVars.langIndex);
        Assert.Equal("LangHover", Get<MeshRenderer>("IT").material.name);
        Do("axis DPADVertical -1");
        Assert.Equal(1, GlobalVars.langIndex);
        Assert.Equal("LangRest", Get<MeshRenderer>("IT").material.name);
    }

    [Fact]
    public void SwitchMenuHasNoExit()
    {
        Start("Loading", switchMode: true);
        Do(ToMenu + "\naxis DPADVertical 1");
        Assert.True(Hovered("Language"));
        Do("axis DPADVertical -1");
        Assert.True(Hovered("Start"));
    }

    [Fact]
    public void ConfirmedLanguageChangesTheTextsOfEveryScene()
    {
        Start();
        Do(ToMenu + "\naxis Vertical -1\nkey Joystick1Button1");
        Assert.Equal(1.8f, Get<Transform>("EN").position.y);
        // Eight downs from EN reach FR. Confirming it translates the menu texts, marks FR chosen,
        // raises it to the 1.8 that EN held, saves FR and carries the language into level select.
        for (int i = 0; i < 8; i++) Do("axis DPADVertical -1");
        Do("key Joystick1Button1");

        var texts = Look();
        Assert.Equal("Jouer", texts["StartTxt"]);
        Assert.Equal("Langue", texts["LanguageTxt"]);
        Assert.Equal("LangChosen", Get<MeshRenderer>("FR").material.name);
        Assert.Equal(1.8f, Get<Transform>("FR").position.y);
        Assert.Equal(0f, Get<Transform>("EN").position.y);
        Assert.Equal("LangRest", Get<MeshRenderer>("EN").material.name);
        Assert.Equal("FR", Saved().localLanguage);

        Do("press Start\nwait 2.1");
        Assert.Equal("Déverrouiller ce monde?", Look()["SaleDescription"]);
    }

    [Fact]
    public void SoundAndMusicSwitchesFlipSpritesSoundsAndSave()
    {
        Start();
        Do(ToMenu);
        AudioSource music = Get<AudioSource>("BGM");
        AudioSource effects = Get<AudioSource>("SFX");
        Assert.True(music.isPlaying);

        // Button 3 toggles music and button 2 sound effects, as pressing Music or Sound does, and
        // each change is saved at once.
        Do("key Joystick1Button3");
        Assert.False(music.isPlaying);
        Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
        Assert.False(Saved().localIsBGMEnabled);
        Do("press Music");
        Assert.True(music.isPlaying);
        Assert.Equal("MusicOn", Get<Image>("Music").sprite.name);
        Assert.True(Saved().localIsBGMEnabled);

        // Moving the hover is expected to play an effect, so effects.isPlaying shows whether sound
        // effects are on.
        Do("key Joystick1Button2\naxis Vertical -1");
        Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);
        Assert.False(effects.isPlaying);
        Assert.False(Saved().localIsSFXEnabled);
        Do("press Sound\naxis Vertical -1");
        Assert.Equal("SoundOn", Get<Image>("Sound").sprite.name);
        Assert.True(effects.isPlaying);
    }
}
