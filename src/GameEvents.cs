/*
 * Runs one find-the-differences round. Awake resets the counters, looks up the scene UI and shared
 * storage, applies the language, and gives each InteractableObjects-tagged object a new
 * MeshCollider and a ClickedObjects. Start waits four seconds through startGame before setting
 * gameStatus to 1, the only state in which Update counts playedTime and spawns click effects.
 * ISCORRECT and ISINCORRECT move the counters; when spotted reaches tobespotted, CHECKGAME sets
 * gameStatus to 2 and completion stores the best score, saves, and loads the next level or
 * LevelSelect. Achievement checks run only when GlobalVars.isPlatform is "PC".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

// This class takes care of all the general game events
// Includes UI, Saving, Scenes and VFX
public class GameEvents : MonoBehaviour
{
	/// <summary>
	/// Any Inspector value is replaced in Awake by every object found with the InteractableObjects
	/// tag.
	/// </summary>
	public GameObject[] interactableObjects;
	/// <summary>
	/// Indexes used below: 0 correct click, 1 wrong click, 2 level complete, 3 round start (in
	/// Start), 4 PlayTutorialSound. Each play is skipped when GlobalVars.isSFXEnabled is false.
	/// </summary>
	public AudioClip[] gameSFX;
    AudioSource sfxSource;
    public MusicPlayer BGMPlayerScript;
    string sceneName;
    /// <summary>
    /// Seconds spent with gameStatus at 1. It freezes once the round is complete and is rounded to
    /// whole seconds in completion.
    /// </summary>
    public float playedTime;
    /// <summary>
    /// Only updated on PC. It resets in Awake, so it counts wrong clicks for this scene alone,
    /// unlike GlobalVars.wrongTotalClick.
    /// </summary>
    public float localWrongClick;
    public float localCorrectClick;

    [Header("UI Objects")]
    public TextMeshProUGUI titleTMP;
    GameObject titleTMPGO;
    public Text spotLeftTxT;
    public Text foundTxT;
    Text foundTxtTitle;
    public Animator canvasAnim;
    public Animator spotsAnim;
    Text exitTxt;
    Text escTxt;

    /// <summary>
    /// Applied to the exit and escape texts in Awake. Alpha 255 makes them fully opaque.
    /// </summary>
    public Color32 uiFontColor = new Color32(50,50,50,255);

    [Header("GameSettings")]
    public int spotlefts;
    public int spotted;
    /// <summary>
    /// Awake forces this to 5 and additionalSpots to 0, so Inspector values for either are
    /// overwritten.
    /// </summary>
    public int tobespotted;
    public int additionalSpots;
    public string nextLevel;

    [Tooltip("0=Not started, 1=Started,2=Completed,3=Exit")]
    public int gameStatus;
    public GameObject foundParticlesGO;
    public ParticleSystem foundParticles;
    public GameObject oneShotParticles;
    public GameObject clickVFX;

    // Switch Stuff
    GameControls gameControlsScript;
    public GoToScene goToScript;

    [Header("Game storage")]
    public GameObject storageGO;
    public GlobalVars storageScript;

    [Tooltip("Enable it to play directly levels and test out stuff :3, Disable on production release")]
    public bool designerMode ;

    [Header("STEAMWORKS")]
    public SteamAchievements steamAchievements;
	/// <summary>
	/// Makes sure the 15-minute achievement is requested only once for each load of this scene.
	/// </summary>
	bool hasReachedTimeThreshold;

    /// <summary>
    /// Parent for click effects and the object hidden by dev_FullScreen.
    /// </summary>
    GameObject gameUIGO;

    void Awake()
    {
        // Storage and the achievement object are looked up by name, so a scene opened directly
        // (designerMode) needs neither to exist.
        if (!designerMode) {
            storageGO = GameObject.Find("Storage");
            storageScript = storageGO.GetComponent<GlobalVars>();

            if (GlobalVars.isPlatform == "PC") {
                steamAchievements = GameObject.Find("SteamAchievements").GetComponent<SteamAchievements>();
                gameControlsScript = gameObject.GetComponent<GameControls>();
            }
        }

        sceneName = SceneManager.GetActiveScene().name;

        // Counters reset here rather than in field initializers, so values left in the Inspector
        // do not carry into play.
        playedTime = 0f;
        gameStatus = 0;
        tobespotted = 5;
        additionalSpots = 0;
        localWrongClick =0;
        localCorrectClick=0;
        // With the values above this is 5 + 0 = 5.
        spotlefts = tobespotted + additionalSpots;
        // Runs before the exit text is found. It only touches spotLeftTxT and foundTxT, which must
        // be assigned in the Inspector.
        UPDATE_UI_TEXT();

        exitTxt = GameObject.Find("ExitTxT").GetComponent<Text>();
        exitTxt.color = uiFontColor; 

        escTxt = GameObject.Find("EscTxT").GetComponent<Text>();
        escTxt.color = uiFontColor;

        // On Switch the escape hint shows the controller button label. GameControls is also
        // fetched here, since Update needs its virtual mouse on this platform.
        if (GlobalVars.isPlatform == "Switch") {
            escTxt.text = "(B)";
            gameControlsScript = gameObject.GetComponent<GameControls>();
        }

        titleTMPGO = GameObject.Find("TituloTMP");
        foundTxtTitle = GameObject.Find("FoundTxt").GetComponent<Text>();

        // Must come after the three GameObject.Find calls above, because UpdateLanguage writes to
        // titleTMPGO, foundTxtTitle and exitTxt.
        UpdateLanguage();

        sfxSource = GetComponent<AudioSource>();

        interactableObjects = GameObject.FindGameObjectsWithTag("InteractableObjects");

        // Destroy takes effect at the end of the frame, so each object briefly has both the old
        // and the new MeshCollider.
        for (int i =0;i<interactableObjects.Length;i++){
            Destroy(interactableObjects[i].GetComponent<MeshCollider>());
            interactableObjects[i].AddComponent<MeshCollider>();
            interactableObjects[i].AddComponent<ClickedObjects>();
            // These three name spellings start with objectStatus 1 rather than the ClickedObjects
            // default.
            if (interactableObjects[i].name == "Hidden" || interactableObjects[i].name == "Hidden_Ref" || interactableObjects[i].name == "Hidden_ref") {
                interactableObjects[i].GetComponent<ClickedObjects>().objectStatus=1;
            }
        }

        gameUIGO = GameObject.Find("GameUI");

    }

    public void Start()
    {

        gameStatus = 0;

        if (GlobalVars.isSFXEnabled) {
            sfxSource.clip = gameSFX[3];
            sfxSource.Play();
        }

        // Play stays locked for four seconds, then startGame shows the canvas and sets gameStatus
        // to 1.
        StartCoroutine(startGame(4f));

        if (GlobalVars.isPlatform == "PC") {
            // Only fires when both music and effects are off at level start.
            if (!GlobalVars.isBGMEnabled && !GlobalVars.isSFXEnabled) {
                steamAchievements.CompleteSteamAchievement("ACH_MUTE_GAME");
            }
        }

    }

    public void Update()
    {
        // playedTime grows only during active play. Once CHECKGAME sets 2, the clock stops and the
        // time checks in CHECKGAME see the final value.
        if (gameStatus == 1) {

            playedTime+= Time.deltaTime;

            if (GlobalVars.isPlatform == "Switch") {
                // Button 1 on the first joystick acts as the click. The effect goes to the virtual
                // cursor, because no mouse position is used on this platform.
                if (Input.GetKeyDown(KeyCode.Joystick1Button1)) {
                    GameObject ClickVFXGO = Instantiate(clickVFX);
                    ClickVFXGO.transform.SetParent(gameUIGO.transform);
                    ClickVFXGO.transform.position = gameControlsScript.trans_virtualMouse.position;
                    // Each effect removes itself after half a second, so fast clicking does not
                    // pile up objects.
                    Destroy(ClickVFXGO, 0.5f);

                    GlobalVars.totalClick ++;
                }
            }

            if (GlobalVars.isPlatform != "Switch") {
                // Click VFX
                if (Input.GetButtonDown("Fire1")) {
                    GameObject ClickVFXGO = Instantiate(clickVFX);
                    ClickVFXGO.transform.SetParent(gameUIGO.transform);
                    ClickVFXGO.transform.position = Input.mousePosition;
                    Destroy(ClickVFXGO, 0.5f);
                    GlobalVars.totalClick ++;
                }
            }
            
        }

		// Outside the gameStatus check, but playedTime only grows during play, so 900 seconds (15
		// minutes) can only be reached during a round.
		if ((playedTime >= 900f) && (!hasReachedTimeThreshold) && (GlobalVars.isPlatform == "PC")) {
			steamAchievements.CompleteSteamAchievement("ACH_PLAY_15_MIN_LEVEL");
			hasReachedTimeThreshold = true;
		}
    }

    /// <summary>
    /// Called for a click on a real difference. spotlefts must drop and spotted must rise before
    /// UPDATE_UI_TEXT and CHECKGAME, so the fifth hit shows 5/5 and completes the round.
    /// </summary>
    public void ISCORRECT()
    {

        if (GlobalVars.isSFXEnabled) {
            sfxSource.clip = gameSFX[0];
            sfxSource.Play();
        }

        spotlefts--;
        spotted++;
        spotsAnim.SetTrigger("Pulse");

        UPDATE_UI_TEXT();

        CHECKGAME();

        if (GlobalVars.isPlatform == "PC") {
            localCorrectClick++;
            GlobalVars.tempCorrect++;
            // Runs after CHECKGAME and uses the session-wide GlobalVars tallies, not the per-scene
            // ones.
            Achievement_Check_Find50Less10Errors();
        }

    }

    /// <summary>
    /// Uses up one of spotlefts without changing spotted, so it never brings completion closer.
    /// </summary>
    public void ISINCORRECT()
    {

        if (GlobalVars.isSFXEnabled) {
            sfxSource.clip = gameSFX[1];
            sfxSource.Play();
        }
        spotlefts--;
        UPDATE_UI_TEXT();

        if (GlobalVars.isPlatform == "PC") {
            GlobalVars.wrongTotalClick++;
            localWrongClick++;
            GlobalVars.tempIncorrect++;

            // The status flags stop these two achievements from being requested and saved again.
            // If both thresholds are met at once, both run, 500 first.
            if ((GlobalVars.wrongTotalClick>=500) && (!steamAchievements.FAIL_500_TIMES_STATUS)) {
                steamAchievements.CompleteSteamAchievement("ACH_FAIL_500_TIMES");
                storageScript.SaveData();
            }

            if ((GlobalVars.wrongTotalClick>=100) && (!steamAchievements.FAIL_100_TIMES_STATUS)) {
                steamAchievements.CompleteSteamAchievement("ACH_FAIL_100_TIMES");
                storageScript.SaveData();
            }
        }
    }

    // Updates LeftSpot and FoundSpot counter
    public void UPDATE_UI_TEXT()
    {
        // Concatenating with "" turns the int into text. For example, spotted 2 of tobespotted 5
        // shows "2/5" next to the left count.
        spotLeftTxT.text = "" + spotlefts;
        foundTxT.text = spotted + "/" + tobespotted;
    }

    // Check if game is complete or not, and Open Script to go directly to LevelSelect
    public void CHECKGAME()
    {
        // Needs exact equality. Spotted rises by one per correct click from 0, so with tobespotted
        // 5 the fifth correct click starts completion once.
        if (spotted==tobespotted){
            gameStatus = 2;

            if (GlobalVars.isPlatform == "PC") {
                if (localWrongClick<=0) {
                    steamAchievements.CompleteSteamAchievement("ACH_FIND_ALL_NO_ERRORS");
                }
                // playedTime is not rounded yet here. A 12.4-second finish meets both the
                // 60-second and the 15-second checks.
                if (playedTime<=60) {
                    steamAchievements.CompleteSteamAchievement("ACH_FIND_ALL_UNDER_60_SECONDS");
                }
                if (playedTime<=15) {
                    steamAchievements.CompleteSteamAchievement("ACH_FIND_5_LESS_15_SECONDS");
                }
                if ((GlobalVars.selectedWorld ==0) && (GlobalVars.selectedLevel ==0)) {
                    steamAchievements.CompleteSteamAchievement("ACH_FIND_ALL_TUTORIAL");
                }
                // Reads GameControls, which Awake sets on PC only outside designerMode.
                if (gameControlsScript.zoomTimes == 0f) {
                    steamAchievements.CompleteSteamAchievement("ACH_FIND_NO_ZOOM");
                }

            }

            StartCoroutine(completion(4f));


        }
    }

    /// <summary>
    /// Plays the completion sound, saves progress at once, then waits time seconds before the scene
    /// change.
    /// </summary>
    public IEnumerator completion(float time)
    {
        if (GlobalVars.isSFXEnabled) {
            sfxSource.clip = gameSFX[2];
            sfxSource.Play();
        }

        // Rounds to the nearest whole second and stores it back in the float, so 61.6 becomes 62.
        playedTime = Mathf.RoundToInt(playedTime);

        // Runs before the wait, so progress is stored even if the scene is left during the delay.
        UpdateLevelProgress();
        yield return new WaitForSeconds(time);


        // selectedLevel counts from 0 and scene names from 1. At level 2 of 10 it becomes 3 and
        // the scene is worldName + "_Level_4". At the last level (9 of 10) it goes to LevelSelect
        // without changing selectedLevel.
        if ((GlobalVars.selectedLevel+1)<GlobalVars.maxLevels) {
            GlobalVars.selectedLevel++;
            nextLevel = GlobalVars.worldName + "_Level_" + (GlobalVars.selectedLevel+1) ;
            storageScript.SaveData();
        } else {
            nextLevel = "LevelSelect";
        }

        // Hands the scene change to GoToScene with a two-second transition.
        StartCoroutine(goToScript.transitionate("SCENE",nextLevel,2f));

    }

    /// <summary>
    /// Delays play so the intro can finish. Until the "Show" trigger fires, Update ignores input.
    /// </summary>
    public IEnumerator startGame(float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log("Game is now playable");
        gameStatus = 1;
        canvasAnim.SetTrigger("Show");
    }

    public void PlayTutorialSound()
    {
        if (GlobalVars.isSFXEnabled) {
            sfxSource.clip = gameSFX[4];
            sfxSource.Play();
        }
    }

    /// <summary>
    /// Stores a new best result for the current world (0 forest to 4 snow) and level (0 to 9 mapped
    /// to _Level_1_ to _Level_10_). totalStars gets only the gain: with a best of 3 and spotted 5
    /// it gains 2 and the best becomes 5. A lower or equal result changes nothing. An index outside
    /// these ranges matches no branch, but the save still runs.
    /// </summary>
    public void UpdateLevelProgress()
    {
        if (GlobalVars.selectedWorld == 0 ) {
            if (GlobalVars.selectedLevel == 0) {
                if (spotted>GlobalVars.forest_Level_1_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_1_Progress);
                    GlobalVars.forest_Level_1_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 1) {
                if (spotted>GlobalVars.forest_Level_2_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_2_Progress);
                    GlobalVars.forest_Level_2_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 2) {
                if (spotted>GlobalVars.forest_Level_3_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_3_Progress);
                    GlobalVars.forest_Level_3_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 3) {
                if (spotted>GlobalVars.forest_Level_4_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_4_Progress);
                    GlobalVars.forest_Level_4_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 4) {
                if (spotted>GlobalVars.forest_Level_5_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_5_Progress);
                    GlobalVars.forest_Level_5_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 5) {
                if (spotted>GlobalVars.forest_Level_6_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_6_Progress);
                    GlobalVars.forest_Level_6_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 6) {
                if (spotted>GlobalVars.forest_Level_7_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_7_Progress);
                    GlobalVars.forest_Level_7_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 7) {
                if (spotted>GlobalVars.forest_Level_8_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_8_Progress);
                    GlobalVars.forest_Level_8_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 8) {
                if (spotted>GlobalVars.forest_Level_9_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_9_Progress);
                    GlobalVars.forest_Level_9_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 9) {
                if (spotted>GlobalVars.forest_Level_10_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.forest_Level_10_Progress);
                    GlobalVars.forest_Level_10_Progress = spotted;
                }
            }
        }

        if (GlobalVars.selectedWorld == 1 ) {
            if (GlobalVars.selectedLevel == 0) {
                if (spotted>GlobalVars.beach_Level_1_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_1_Progress);
                    GlobalVars.beach_Level_1_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 1) {
                if (spotted>GlobalVars.beach_Level_2_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_2_Progress);
                    GlobalVars.beach_Level_2_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 2) {
                if (spotted>GlobalVars.beach_Level_3_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_3_Progress);
                    GlobalVars.beach_Level_3_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 3) {
                if (spotted>GlobalVars.beach_Level_4_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_4_Progress);
                    GlobalVars.beach_Level_4_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 4) {
                if (spotted>GlobalVars.beach_Level_5_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_5_Progress);
                    GlobalVars.beach_Level_5_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 5) {
                if (spotted>GlobalVars.beach_Level_6_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_6_Progress);
                    GlobalVars.beach_Level_6_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 6) {
                if (spotted>GlobalVars.beach_Level_7_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_7_Progress);
                    GlobalVars.beach_Level_7_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 7) {
                if (spotted>GlobalVars.beach_Level_8_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_8_Progress);
                    GlobalVars.beach_Level_8_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 8) {
                if (spotted>GlobalVars.beach_Level_9_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_9_Progress);
                    GlobalVars.beach_Level_9_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 9) {
                if (spotted>GlobalVars.beach_Level_10_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.beach_Level_10_Progress);
                    GlobalVars.beach_Level_10_Progress = spotted;
                }
            }
        }

        if (GlobalVars.selectedWorld == 2 ) {
            if (GlobalVars.selectedLevel == 0) {
                if (spotted>GlobalVars.spooky_Level_1_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_1_Progress);
                    GlobalVars.spooky_Level_1_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 1) {
                if (spotted>GlobalVars.spooky_Level_2_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_2_Progress);
                    GlobalVars.spooky_Level_2_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 2) {
                if (spotted>GlobalVars.spooky_Level_3_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_3_Progress);
                    GlobalVars.spooky_Level_3_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 3) {
                if (spotted>GlobalVars.spooky_Level_4_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_4_Progress);
                    GlobalVars.spooky_Level_4_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 4) {
                if (spotted>GlobalVars.spooky_Level_5_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_5_Progress);
                    GlobalVars.spooky_Level_5_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 5) {
                if (spotted>GlobalVars.spooky_Level_6_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_6_Progress);
                    GlobalVars.spooky_Level_6_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 6) {
                if (spotted>GlobalVars.spooky_Level_7_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_7_Progress);
                    GlobalVars.spooky_Level_7_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 7) {
                if (spotted>GlobalVars.spooky_Level_8_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_8_Progress);
                    GlobalVars.spooky_Level_8_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 8) {
                if (spotted>GlobalVars.spooky_Level_9_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_9_Progress);
                    GlobalVars.spooky_Level_9_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 9) {
                if (spotted>GlobalVars.spooky_Level_10_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.spooky_Level_10_Progress);
                    GlobalVars.spooky_Level_10_Progress = spotted;
                }
            }
        }

        if (GlobalVars.selectedWorld == 3 ) {
            if (GlobalVars.selectedLevel == 0) {
                if (spotted>GlobalVars.japan_Level_1_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_1_Progress);
                    GlobalVars.japan_Level_1_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 1) {
                if (spotted>GlobalVars.japan_Level_2_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_2_Progress);
                    GlobalVars.japan_Level_2_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 2) {
                if (spotted>GlobalVars.japan_Level_3_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_3_Progress);
                    GlobalVars.japan_Level_3_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 3) {
                if (spotted>GlobalVars.japan_Level_4_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_4_Progress);
                    GlobalVars.japan_Level_4_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 4) {
                if (spotted>GlobalVars.japan_Level_5_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_5_Progress);
                    GlobalVars.japan_Level_5_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 5) {
                if (spotted>GlobalVars.japan_Level_6_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_6_Progress);
                    GlobalVars.japan_Level_6_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 6) {
                if (spotted>GlobalVars.japan_Level_7_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_7_Progress);
                    GlobalVars.japan_Level_7_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 7) {
                if (spotted>GlobalVars.japan_Level_8_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_8_Progress);
                    GlobalVars.japan_Level_8_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 8) {
                if (spotted>GlobalVars.japan_Level_9_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_9_Progress);
                    GlobalVars.japan_Level_9_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 9) {
                if (spotted>GlobalVars.japan_Level_10_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.japan_Level_10_Progress);
                    GlobalVars.japan_Level_10_Progress = spotted;
                }
            }
        }

        if (GlobalVars.selectedWorld == 4 ) {
            if (GlobalVars.selectedLevel == 0) {
                if (spotted>GlobalVars.snow_Level_1_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_1_Progress);
                    GlobalVars.snow_Level_1_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 1) {
                if (spotted>GlobalVars.snow_Level_2_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_2_Progress);
                    GlobalVars.snow_Level_2_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 2) {
                if (spotted>GlobalVars.snow_Level_3_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_3_Progress);
                    GlobalVars.snow_Level_3_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 3) {
                if (spotted>GlobalVars.snow_Level_4_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_4_Progress);
                    GlobalVars.snow_Level_4_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 4) {
                if (spotted>GlobalVars.snow_Level_5_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_5_Progress);
                    GlobalVars.snow_Level_5_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 5) {
                if (spotted>GlobalVars.snow_Level_6_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_6_Progress);
                    GlobalVars.snow_Level_6_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 6) {
                if (spotted>GlobalVars.snow_Level_7_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_7_Progress);
                    GlobalVars.snow_Level_7_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 7) {
                if (spotted>GlobalVars.snow_Level_8_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_8_Progress);
                    GlobalVars.snow_Level_8_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 8) {
                if (spotted>GlobalVars.snow_Level_9_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_9_Progress);
                    GlobalVars.snow_Level_9_Progress = spotted;
                }
            }
            if (GlobalVars.selectedLevel == 9) {
                if (spotted>GlobalVars.snow_Level_10_Progress) {
                    GlobalVars.totalStars+= (spotted-GlobalVars.snow_Level_10_Progress);
                    GlobalVars.snow_Level_10_Progress = spotted;
                }
            }
        }

        // Saving is skipped in designerMode, since storageScript may then be unset.
        if (!designerMode) {
            storageScript.SaveData();
        }
       
    }

    /// <summary>
    /// Sets the title font, title text, "found" label and exit label for GlobalVars.language. JP,
    /// KR, CHS and CHT use gameFontsTMP[1]; the rest use [0]. An unknown code leaves the scene's
    /// own texts. The color tag greys the title's first word through TextMeshPro rich text.
    /// </summary>
    public void UpdateLanguage()
    {
        if (GlobalVars.language=="EN") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Find</color> the differences";
            foundTxtTitle.text = "Found";
            exitTxt.text = "Exit";
        }

        if (GlobalVars.language=="ES") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Encuentra</color> las diferencias";
            foundTxtTitle.text = "Encontrados";
            exitTxt.text = "Salir";
        }

        if (GlobalVars.language=="JP") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[1];
            titleTMP.text = "間違い<color=#808080ff>探し</color>";
            foundTxtTitle.text = "発見済み";
            exitTxt.text = "退出";
        }

        if (GlobalVars.language=="KR") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[1];
            titleTMP.text = "틀린 곳을 찾아보세요.";
            foundTxtTitle.text = "발견";
            exitTxt.text = "나가기";
        }

        if (GlobalVars.language=="RU") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Найдите</color> отличия";
            foundTxtTitle.text = "Найдено";
            exitTxt.text = "Выход";
        }

        if (GlobalVars.language=="CHS") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[1];
            titleTMP.text = "找不同之处";
            foundTxtTitle.text = "已找出";
            exitTxt.text = "退出";
        }

        if (GlobalVars.language=="CHT") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[1];
            titleTMP.text = "找不同之處";
            foundTxtTitle.text = "已找出";
            exitTxt.text = "退出";
        }

        if (GlobalVars.language=="PT") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Encontra</color> as diferenças";
            foundTxtTitle.text = "Encontrado";
            exitTxt.text = "Sair";
        }

        if (GlobalVars.language=="DE") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Finde</color> die Unterschiede";
            foundTxtTitle.text = "Gefunden";
            exitTxt.text = "Exit";
        }

        if (GlobalVars.language=="FR") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Jeu</color> des Erreurs";
            foundTxtTitle.text = "Trouvé";
            exitTxt.text = "Quitter ";
        }

        if (GlobalVars.language=="IT") {
            titleTMP.font = titleTMPGO.GetComponent<GameFonts>().gameFontsTMP[0];
            titleTMP.text = "<color=#808080ff>Trova</color> le differenze";
            foundTxtTitle.text = "Trovate";
            exitTxt.text = "Esci";
        }
    }

    public void Achievement_Check_Find50Less10Errors()
    {
        // Works on the GlobalVars tallies, which last across scenes. There is no flag here, so the
        // request repeats on each correct click while the condition holds.
        if ((GlobalVars.tempIncorrect<=10) && (GlobalVars.tempCorrect>=50)) {
            Debug.Log("Achievement 50 no error 10");            
            steamAchievements.CompleteSteamAchievement("ACH_FIND_50_LESS_10_ERRORS");
        }
    }

    public void dev_FullScreen()
    {
        Debug.Log("Going full screen!");
        // Only the UI object is hidden. Game state and click counting go on.
        gameUIGO.SetActive(false); // turn off the ui
    }

}
