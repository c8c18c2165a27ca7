// The host's scene builders: what the Unity editor's scenes hold for the scripts. Each makes the objects that the
// scripts find by name or tag, sets the inspector fields that they use (art is a named blank placeholder) and wires
// the buttons' onClick for `press`. No game rule lives here.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// HostRunner.Start sets the static fields before a scene opens, and each builder returned by For
/// reads them while it makes objects, so a mode change takes effect from the next scene built.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A world's index here is its number everywhere: x position w*10, worldRef, worldID and the
    /// LevelSelect arrays; these names are also the only prefixes a level scene name may have.
    /// </summary>
    static readonly string[] Worlds = { "Forest", "Beach", "Spooky", "Japan", "Snow" };
    /// <summary>
    /// Index i places the option at x = i*1.5 and fills langOptionGOs[i], the order that
    /// MenuEvents.LanguageOption walks when it sets langIndex to i+1.
    /// </summary>
    static readonly string[] Languages = { "ES", "EN", "CHS", "CHT", "JP", "KR", "RU", "PT", "DE", "FR", "IT" };

    public static bool DesignerMode;
    public static bool SwitchMode;
    /// <summary>
    /// Maps a clickable object to what `press` runs; Button overwrites an object's entry, and the
    /// action returned by For clears the map, so the previous scene's handlers are dropped before
    /// the new scene is built.
    /// </summary>
    public static readonly Dictionary<GameObject, Action> Buttons = new Dictionary<GameObject, Action>();

    /// <summary>
    /// Returns null for a name it cannot build. Level names have the form World_Level_N, with a
    /// world from Worlds and N from 1 to 10: 'Snow_Level_10' builds Level("Snow", 10), while
    /// 'Snow_Level_11' and 'Desert_Level_1' give null.
    /// </summary>
    public static Action For(string scene)
    {
        Action build = null;
        switch (scene)
        {
            case "Loading": build = Loading; break;
            case "Menu": build = Menu; break;
            case "LevelSelect": build = LevelSelect; break;
            case "Credits": build = Credits; break;
            case "HowToPlay": build = HowToPlay; break;
        }
        // A name without the separator splits into one part, so the level test fails and the
        // switch's choice stands.
        string[] parts = scene.Split("_Level_");
        if (parts.Length == 2 && Array.IndexOf(Worlds, parts[0]) >= 0 && int.TryParse(parts[1], out int n) && n >= 1 && n <= 10)
            build = () => Level(parts[0], n);
        if (build == null) return null;
        return () => { Buttons.Clear(); build(); };
    }

    static void Loading()
    {
        // It is named Storage so that MenuEvents.Awake, outside designer mode, finds it by name
        // and takes its GlobalVars.
        GameObject storage = Make("Storage");
        storage.AddComponent<GlobalVars>();
        Make("SteamAchievements", storage).AddComponent<SteamAchievements>();

        LoadingEvents loading = Make("LoadingEvents").AddComponent<LoadingEvents>();
        loading.indicationText = Label("IndicationTxt");
        // The --switch flag reaches the game only through this field.
        loading.simulateSwitchPlatform = SwitchMode;
    }

    static void Menu()
    {
        GoToScene goTo = Transition();
        MenuEvents menu = Make("MenuEvents").AddComponent<MenuEvents>();
        menu.designerMode = DesignerMode;
        menu.goToScript = goTo;
        menu.cameraAnim = Make("MenuCamera").AddComponent<Animator>();

        // The order Start, Language, Exit matches menuIndex 1 to 3, which CheckIndexPosition turns
        // into array index menuIndex-1.
        menu.menuOptions = new[] { Option("Start"), Option("Language"), Option("Exit") };
        // The menu's localized texts are the option labels themselves, so UpdateLanguage rewrites
        // what the buttons show.
        menu.startText = menu.menuOptions[0].btn_text;
        menu.languageText = menu.menuOptions[1].btn_text;
        menu.exitText = menu.menuOptions[2].btn_text;
        Button(menu.menuOptions[0].gameObject, menu.StartOption);
        // Pressing Language both readies the panel with the saved language and moves the camera to
        // it, setting subsceneName to lang.
        Button(menu.menuOptions[1].gameObject, () => { menu.LanguageOption(); menu.transitionateToScene("LANGUAGE"); });
        Button(menu.menuOptions[2].gameObject, menu.ExitOption);
        // MenuEvents.Awake hides this button unless the base game is complete, and Press searches
        // only active objects, so 'press Credits' fails until then.
        menu.creditsBtnGO = Make("Credits");
        Button(menu.creditsBtnGO, menu.ShowCredits);

        menu.soundBtnGO = SoundButton("Sound", false, menu.toggleSFXSound);
        menu.musicBtnGO = SoundButton("Music", true, menu.toggleMusicSound);

        // Every option shares one set of three materials, in the order rest, hover, chosen that
        // languageOptionStatus 0, 1 and 2 index.
        Material[] statusMaterials = { new Material { name = "LangRest" }, new Material { name = "LangHover" }, new Material { name = "LangChosen" } };
        menu.langOptionGOs = new GameObject[Languages.Length];
        for (int i = 0; i < Languages.Length; i++)
        {
            GameObject option = Make(Languages[i]);
            // Only x is set here; the menu moves options only in y, to 1.8 when chosen and to 0 at
            // rest.
            option.transform.position = new Vector3(i * 1.5f, 0f, 0f);
            option.AddComponent<MeshRenderer>().materials = new[] { statusMaterials[0] };
            Materials_Options options = option.AddComponent<Materials_Options>();
            options.optionID = Languages[i];
            options.statusMaterials = statusMaterials;
            menu.langOptionGOs[i] = option;
        }

        // The menu has no GameEvents, so the player gets null for it.
        menu.BGMPlayerScript = Music("MenuTheme", "Menu", null);
        menu.sfxSource = Make("SFX").AddComponent<AudioSource>();
        // Index 0 is Submit and 1 is Tap, as PlaySubmit and PlayTap read them.
        menu.gameSFX = Clips("Submit", "Tap");

        Make("ControllerManager").AddComponent<ControllerManager>();
    }

    static void LevelSelect()
    {
        // The transition and the music awake before LevelSelectEvents, which may use them from its Awake
        GoToScene goTo = Transition();
        MusicPlayer music = Music("LevelSelectTheme", "LevelSelect", null);
        LevelSelectEvents events = Make("LevelSelectEvents").AddComponent<LevelSelectEvents>();
        events.designerMode = DesignerMode;
        events.goToScript = goTo;
        events.BGMPlayerScript = music;

        events.levelSelectUI = Make("LevelSelectUI");
        events.levelSelectUI.AddComponent<Animator>();
        // The total counter sits two levels under LevelSelectUI: TotalStarsUI holds TotalStars,
        // which carries the Text.
        events.totalProgressUIElement = Make("TotalStarsUI", events.levelSelectUI);
        events.totalProgressGO = Make("TotalStars", events.totalProgressUIElement);
        events.totalProgressGO.AddComponent<Text>();
        events.rightNaviGO = Make("Next", events.levelSelectUI);
        events.nextText = Label("NextTxt", events.rightNaviGO);
        events.leftNaviGO = Make("Previous", events.levelSelectUI);
        events.previousText = Label("PreviousTxt", events.leftNaviGO);
        events.backBtn = Make("Back", events.levelSelectUI);
        Button(events.rightNaviGO, events.moveNext);
        Button(events.leftNaviGO, events.movePrevious);
        Button(events.backBtn, events.BackToWorld);
        events.switchB_Home = Make("SwitchHome", events.levelSelectUI, false);
        events.switchB_Worlds = Make("SwitchWorlds", events.levelSelectUI, false);

        events.guiderTransform = Make("Guider").transform;
        CameraFollow follow = Make("LevelCamera").AddComponent<CameraFollow>();
        follow.gameObject.AddComponent<Camera>();
        // The level camera follows the Guider at 2 units up and 10 back.
        follow.target = events.guiderTransform;
        follow.offset = new Vector3(0f, 2f, -10f);
        events.tutorialArrow = Make("ArrowContainer");

        events.shopUI = Make("Shop");
        events.shopUI.AddComponent<Animator>();
        ButtonEffect yes = Option("Yes", events.shopUI);
        ButtonEffect no = Option("No", events.shopUI);
        events.yesButton = yes.gameObject;
        events.noButton = no.gameObject;
        events.yesTxt = yes.btn_text;
        events.noTxt = no.btn_text;
        events.saleDescriptionTxt = Label("SaleDescription", events.shopUI);
        Button(events.yesButton, events.CheckPurchase);
        // 'No' closes the shop through UIDisplay rather than through a method of its own.
        Button(events.noButton, () => events.UIDisplay("CloseShop"));
        // The unlock particles live on a Prefab object, made like the others and then passed to
        // Engine.MakeAsset.
        events.unlockParticles = Prefab("UnlockParticles").AddComponent<ParticleSystem>();

        // The six per-world arrays are parallel: index w in each belongs to Worlds[w].
        int count = Worlds.Length;
        events.worldTransformGO = new Transform[count];
        events.worldProperties = new WorldProperties[count];
        events.LockGO = new GameObject[count];
        events.worldUIHolder = new GameObject[count];
        events.lock_BodyPartAnim = new Animator[count];
        events.lock_BlockedFrameAnim = new Animator[count];
        for (int w = 0; w < count; w++)
        {
            string world = Worlds[w];
            GameObject worldGO = Make(world);
            // Worlds sit 10 units apart on x, with their level buttons below them at y -5.
            worldGO.transform.position = new Vector3(w * 10f, 0f, 0f);
            WorldInteraction pick = worldGO.AddComponent<WorldInteraction>();
            pick.worldRef = w;
            events.worldTransformGO[w] = worldGO.transform;

            // Each world's ten level buttons live in an inactive container, which WorldProperties
            // receives as worldContainerGO.
            GameObject container = Make(world + "Levels", null, false);
            for (int l = 0; l < 10; l++)
                LevelButton(container, w, l, events.tutorialArrow);

            events.worldUIHolder[w] = Make(world + "UI", events.levelSelectUI);
            WorldProperties properties = events.worldUIHolder[w].AddComponent<WorldProperties>();
            properties.worldID = w;
            properties.worldName = world;
            properties.totalLevels = 10;
            properties.worldContainerGO = container;
            properties.worldProgressText = Tmp(world + "Progress", events.worldUIHolder[w]);
            properties.worldTotalText = Tmp(world + "Total", events.worldUIHolder[w]);
            events.worldProperties[w] = properties;

            events.LockGO[w] = Make(world + "Lock");
            // Each lock knows its world, that world's WorldProperties and the LevelSelectEvents;
            // its body and frame Animators also fill the events' lock arrays at index w.
            UnlockWorld unlock = events.LockGO[w].AddComponent<UnlockWorld>();
            unlock.worldID = w;
            unlock.wpScript = properties;
            unlock.lseScript = events;
            unlock.unlockPriceTxt = Tmp(world + "Price", events.LockGO[w]);
            unlock.lockObject = Make(world + "LockBody", events.LockGO[w]);
            unlock.lockObjectBG = Make(world + "LockFrame", events.LockGO[w]);
            events.lock_BodyPartAnim[w] = unlock.lockObject.AddComponent<Animator>();
            events.lock_BlockedFrameAnim[w] = unlock.lockObjectBG.AddComponent<Animator>();
        }

        events.sfxSource = Make("SFX").AddComponent<AudioSource>();
        events.sfxSource2 = Make("SFX2").AddComponent<AudioSource>();
        // Clips keeps this order, so index 0 is Submit and 6 is Notification.
        events.gameSFX = Clips("Submit", "Tap", "Incorrect", "Locked", "Unlocked", "Particles", "Notification");

        Make("ControllerManager").AddComponent<ControllerManager>();
    }

    /// <summary>
    /// Level index l from 0 to 9 becomes the name Level_(l+1) and x = world*10 + l; world 2, level
    /// 3 gives Level_4 at x 23, y -5.
    /// </summary>
    static void LevelButton(GameObject container, int world, int level, GameObject tutorialArrow)
    {
        GameObject button = Make("Level_" + (level + 1), container, true, "LevelsButtons");
        button.transform.position = new Vector3(world * 10f + level, -5f, 0f);
        button.AddComponent<LevelProperties>().levelID = level;
        WorldInteraction pick = button.AddComponent<WorldInteraction>();
        // Level buttons carry worldRef -1, while world objects carry their index; levelRef holds
        // the 0-based level.
        pick.worldRef = -1;
        pick.levelRef = level;
        pick.tutorialArrow = tutorialArrow;
        LevelIndicator indicator = button.AddComponent<LevelIndicator>();
        indicator.worldRef = world;
        indicator.levelRef = level;
        indicator.Stars = new GameObject[5];
        for (int s = 0; s < 5; s++) indicator.Stars[s] = Make("Star", button, false);
    }

    /// <summary>
    /// Builds one level: two half-screen cameras over two views, five pairs of linked differences,
    /// the game UI, music and ambience, and tutorial objects for Forest level 1 only.
    /// </summary>
    static void Level(string world, int number)
    {
        GoToScene goTo = Transition();
        GameObject eventsGO = Make("GameEvents");
        GameEvents events = eventsGO.AddComponent<GameEvents>();
        GameControls controls = eventsGO.AddComponent<GameControls>();
        eventsGO.AddComponent<AudioSource>();
        events.designerMode = DesignerMode;
        events.goToScript = goTo;
        controls.goToScript = goTo;
        controls.gameEventsScript = events;
        events.gameSFX = Clips("Correct", "Incorrect", "Complete", "Start", "Tutorial");
        events.oneShotParticles = Prefab("OneShotParticles");
        events.oneShotParticles.AddComponent<ParticleSystem>();
        events.clickVFX = Prefab("ClickVFX");
        events.clickVFX.AddComponent<Image>();

        controls.CameraGO = Make("Main Camera").AddComponent<Camera>();
        controls.SecondCameraGO = Make("SecondCamera").AddComponent<Camera>();
        // Both cameras get size 20 through one chained assignment.
        controls.CameraGO.orthographicSize = controls.SecondCameraGO.orthographicSize = 20f;
        // The main camera covers the left half of the screen and the second camera the right half.
        controls.CameraGO.rect = new Rect(0, 0, 0.5f, 1);
        controls.SecondCameraGO.rect = new Rect(0.5f, 0, 0.5f, 1);
        controls.BaseGO = Make("BaseGO");
        controls.SecondBaseGO = Make("SecondBaseGO");
        Material gold = new Material { name = "Gold" };
        for (int i = 0; i < 5; i++)
        {
            // Each Hidden in the first view has a Hidden_Ref twin in the second, and the two
            // Hidden_Ref components point at each other.
            GameObject hidden = Difference("Hidden", controls.BaseGO, gold);
            GameObject twin = Difference("Hidden_Ref", controls.SecondBaseGO, gold);
            hidden.AddComponent<Hidden_Ref>().hidden_object = twin;
            twin.AddComponent<Hidden_Ref>().hidden_object = hidden;
            // rockGO is the first Hidden made.
            if (i == 0) controls.rockGO = hidden;
        }
        foreach (GameObject view in new[] { controls.BaseGO, controls.SecondBaseGO })
            foreach (string prop in new[] { "Tree", "Bench" })
                Make(prop, view, true, "InteractableObjects").AddComponent<MeshRenderer>().materials = new[] { new Material { name = prop } };

        GameObject ui = Make("GameUI");
        // GameEvents and GameControls share one canvas Animator.
        events.canvasAnim = controls.canvasAnim = ui.AddComponent<Animator>();
        Label("ExitTxT", ui);
        Label("EscTxT", ui);
        Label("FoundTxt", ui);
        events.spotLeftTxT = Label("SpotsLeft", ui);
        events.spotsAnim = events.spotLeftTxT.gameObject.AddComponent<Animator>();
        events.foundTxT = Label("FoundCount", ui);
        events.titleTMP = Tmp("TituloTMP", ui);
        // The fonts come in the order Latin first, Asian second.
        events.titleTMP.gameObject.AddComponent<GameFonts>().gameFontsTMP = new[] { new TMP_FontAsset { name = "LatinFont" }, new TMP_FontAsset { name = "AsianFont" } };
        Button(Make("Exit", ui), controls.GoBack);
        // FullScreen calls dev_FullScreen on both scripts, controls first.
        Button(Make("FullScreen", ui), () => { controls.dev_FullScreen(); events.dev_FullScreen(); });
        Label("StreamTxt", ui).gameObject.AddComponent<streamColorRef>().isText = true;
        Make("StreamImg", ui).AddComponent<Image>().gameObject.AddComponent<streamColorRef>().isImage = true;
        GameObject nav = Make("NavDisplay", ui);
        nav.AddComponent<Image>();
        // The nav sprites come in the order PC, then Switch.
        nav.AddComponent<DisplayedImage>().gameNavDisplay = new[] { new Sprite { name = "NavPC" }, new Sprite { name = "NavSwitch" } };
        Make("Panel").AddComponent<Animator>();
        Make("VirtualMouse").AddComponent<Image>();

        // Only level music gets a GameEvents; the clip name is the world name plus Theme.
        events.BGMPlayerScript = Music(world + "Theme", "Game", events);
        SFXPlayer ambience = Make("Ambience").AddComponent<SFXPlayer>();
        ambience.gameObject.AddComponent<AudioSource>();
        ambience.SFX_Sounds = Clips(world + "Ambience1", world + "Ambience2");
        // Volumes pair by index with the two ambience clips: 0.6 for the first and 0.4 for the
        // second.
        ambience.targetVolumes = new[] { 0.6f, 0.4f };

        // Only Forest_Level_1 turns the tutorial on and gets its canvases and arrow.
        if (world == "Forest" && number == 1)
        {
            controls.isTutorialEnabled = true;
            Make("InstructionObject", Make("TutorialCanvas")).AddComponent<Animator>();
            Make("InstructionSwitch", Make("TutorialCanvasSwitch")).AddComponent<Animator>();
            Make("TutoArrow");
        }
    }

    static GameObject Difference(string name, GameObject view, Material gold)
    {
        GameObject piece = Make(name, view, true, "InteractableObjects");
        // Each piece gets two materials, a base named like the object and a Detail one, and every
        // piece shares one gold material through MaterialRef.
        piece.AddComponent<MeshRenderer>().materials = new[] { new Material { name = name }, new Material { name = name + "Detail" } };
        piece.AddComponent<MaterialRef>().mat_gold = gold;
        Make("Sparkles", piece).AddComponent<ParticleSystem>();
        return piece;
    }

    static void Credits()
    {
        GoToScene goTo = Transition();
        CreditsEvents credits = Make("CreditsEvents").AddComponent<CreditsEvents>();
        credits.designerMode = DesignerMode;
        credits.goToScript = goTo;
        credits.titleTMP = Tmp("CreditTitle");
        credits.descriptionTMP = Tmp("CreditDescription");
        // The exit canvas starts inactive, with both of its labels under it.
        credits.exitCanvas = Make("ExitCanvas", null, false);
        credits.escTxt = Label("EscTxT", credits.exitCanvas);
        credits.exitTxt = Label("ExitTxT", credits.exitCanvas);
        credits.musicPlayer = Make("CreditsMusic").AddComponent<AudioSource>();
        credits.musicPlayer.clip = new AudioClip { name = "CreditsTheme" };
        // The credits animation gets the CreditsEvents that it advances.
        Make("CreditsAnimation").AddComponent<CreditsAnimation>().credits = credits;
    }

    static void HowToPlay()
    {
        Make("HowToPlayEvents").AddComponent<HowToPlayEvents>().goToScript = Transition();
    }

    // ---- pieces shared by the scenes

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        // The parent and tag are set first and the active state last, so an object made with
        // active false is off when returned.
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static GameObject Prefab(string name)
    {
        GameObject go = Make(name);
        // It is made in the scene like any other object and then passed to Engine.MakeAsset.
        Engine.MakeAsset(go);
        return go;
    }

    static Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

    static TextMeshProUGUI Tmp(string name, GameObject parent = null) => Make(name, parent).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// Makes one named clip per name, in the given order, so callers choose each clip's index by
    /// its argument position.
    /// </summary>
    static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => new AudioClip { name = n });

    static void Button(GameObject go, Action onClick)
    {
        // An Image is added only when missing, so an Option's own Image is reused; registering the
        // object again replaces its handler.
        if (!go.GetComponent<Image>()) go.AddComponent<Image>();
        Buttons[go] = onClick;
    }

    static GoToScene Transition()
    {
        // Gives each scene a CanvasTransition object with an Animator, next to the GoToScene that
        // its events script drives.
        Make("CanvasTransition").AddComponent<Animator>();
        return Make("SceneTransition").AddComponent<GoToScene>();
    }

    static MusicPlayer Music(string clip, string scene, GameEvents events)
    {
        GameObject go = Make("BGM");
        // The AudioSource is added to the BGM object before the MusicPlayer.
        go.AddComponent<AudioSource>();
        MusicPlayer player = go.AddComponent<MusicPlayer>();
        player.Music = Clips(clip);
        player.scene = scene;
        player.gameEventsScript = events;
        return player;
    }

    static ButtonEffect Option(string name, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        ButtonEffect effect = go.AddComponent<ButtonEffect>();
        // The label is a child named after the option plus Txt, and it becomes btn_text.
        effect.btn_text = Label(name + "Txt", go);
        return effect;
    }

    static GameObject SoundButton(string name, bool music, Action toggle)
    {
        GameObject go = Make(name);
        SoundOptions options = go.AddComponent<SoundOptions>();
        // The handler toggles the setting, then redraws this button's sprite; isMusicOption is set
        // just after and read later by updateSprite.
        Button(go, () => { toggle(); options.updateSprite(); });
        options.isMusicOption = music;
        options.onSprite = new Sprite { name = name + "On" };
        options.offSprite = new Sprite { name = name + "Off" };
        return go;
    }
}

// The credits' animation clip: every few seconds it brings the next title and asks for it to be shown.
public class CreditsAnimation : MonoBehaviour
{
    const float SecondsPerTitle = 3f;
    public CreditsEvents credits;
    float clock;

    /// <summary>
    /// Counts frame time and, every 3 seconds, moves titleIndex on by one and sets isDisplaying; it
    /// stops at titleIndex 11, so starting from 0 the last step comes after about 33 seconds.
    /// </summary>
    void Update()
    {
        clock += Time.deltaTime;
        if (clock >= SecondsPerTitle && credits.titleIndex < 11)
        {
            // Resetting to zero rather than subtracting drops any time past 3 seconds.
            clock = 0f;
            credits.titleIndex++;
            credits.isDisplaying = true;
        }
    }
}
