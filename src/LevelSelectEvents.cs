/*
 * Runs the level-select scene on top of the static GlobalVars state. Awake reads the saved world,
 * level, tutorial flag, stars and world statuses to place the guider marker and show or hide
 * navigation, and it reopens the last world's level list when a level was selected. Update maps
 * Escape, D and A to leaving for the menu and to cycling the guider through worlds or, once a
 * world is picked, through that world's levels. Buying a world runs UIDisplay to open the shop and
 * disable input, then CheckPurchase against the price set by CheckWorldProgress, then
 * waitforUnlock, which unlocks the world, deducts stars and saves. CheckEnding may send the player
 * to the credits scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectEvents : MonoBehaviour
{
    public GoToScene goToScript;

    public GameObject totalProgressGO;
    /// <summary>
    /// Cached from totalProgressGO in Awake; shows GlobalVars.totalStars and is rewritten after
    /// each purchase.
    /// </summary>
    Text totalProgressText;
    public GameObject totalProgressUIElement;

    public GameObject leftNaviGO;
    public GameObject rightNaviGO;

    [Header("Navigation variables")]
    public Transform guiderTransform;
    public Transform markerTransform;
    /// <summary>
    /// Shared index into the parallel per-world arrays (worldTransformGO, worldProperties, LockGO,
    /// worldUIHolder, lock animators), where 0..4 follow the forest, beach, spooky, japanese, snow
    /// order used in CheckWorldProgress.
    /// </summary>
    public int worldIndex = 0;
    public float guiderYOffset= -30f;

    /// <summary>
    /// When true, navigation steps through levelGO instead of worlds; levelIndex -1 means no level
    /// is selected.
    /// </summary>
    public bool hasPickedWorld = false;
    public int levelIndex = -1;

    public GameObject backBtn;

    
    [Header("World References")]
    public Transform[] worldTransformGO;
    public WorldProperties[] worldProperties;
    public GameObject[] LockGO;
    public GameObject[] worldUIHolder;
    public GameObject levelSelectUI;
    Animator levelSelectUIAnim;

    [Header("Level References")]
    public GameObject[] levelGO;
    /// <summary>
    /// Level count of the picked world, used as the exclusive bound when wrapping levelIndex.
    /// </summary>
    public int maxLevelIndex;


    [Header("Shop References")]
    public GameObject shopUI;
    Animator shopUIAnim;
    public GameObject yesButton;
    public GameObject noButton;
    /// <summary>
    /// 1 highlights the yes button and 2 the no button in RefreshShopOptions; other values change
    /// nothing.
    /// </summary>
    public int shopIndex = 2;
    public Text yesTxt;
    public Text noTxt;
    public Text saleDescriptionTxt;
    ButtonEffect btnEffectyes;
    ButtonEffect btnEffectno;

    [Header("Unlock References")]
    int tempTotalStars = 100;
    public Animator[] lock_BodyPartAnim;
    public Animator[] lock_BlockedFrameAnim;
    public ParticleSystem unlockParticles;



    [Header("Audio")]
    public MusicPlayer BGMPlayerScript;
    public AudioSource sfxSource;
    public AudioSource sfxSource2;
    /// <summary>
    /// Clips 0..6 are submit, tap, incorrect, locked, unlocked, particles, notification; the first
    /// three play on sfxSource and the rest on sfxSource2, so one sound from each group can
    /// overlap.
    /// </summary>
    public AudioClip[] gameSFX;

    

    [Header("Tutorial Objects")]
    public GameObject tutorialArrow;
    Transform tutorialArrow_Transform;

    [Header("Game storage")]
    public GameObject storageGO;
    public GlobalVars storageScript;

    [Tooltip("Enable it to play directly levels and test out stuff :3, Disable on production release")]
    public bool designerMode = false;

    [Header("Localization")]
    public Text nextText ;
    public Text previousText ;

    [Header("Switch Buttons")]
    public GameObject switchB_Home;
    public GameObject switchB_Worlds;


    [Header("STEAMWORKS")]
    public SteamAchievements steamAchievements;



    private void Awake() {
        // In designerMode the Storage and SteamAchievements lookups are skipped, so storageScript
        // and steamAchievements keep whatever the Inspector holds; waitforUnlock and CheckEnding
        // still use them.
        if(!designerMode){
            storageGO = GameObject.Find("Storage");
            storageScript = storageGO.GetComponent<GlobalVars>();

            if(GlobalVars.isPlatform == "PC"){
                steamAchievements = GameObject.Find("SteamAchievements").GetComponent<SteamAchievements>();
            }
        }

       
        shopUIAnim = shopUI.GetComponent<Animator>();
        levelSelectUIAnim = levelSelectUI.GetComponent<Animator>();

        GlobalVars.isInputEnabled = true;

        btnEffectyes = yesButton.GetComponent<ButtonEffect>();
        btnEffectno = noButton.GetComponent<ButtonEffect>();

        // Restores the last world and level so that coming back from a level shows the same spot.
        worldIndex = GlobalVars.selectedWorld;
        Debug.Log("Last picked world value: " + worldIndex);


        levelIndex = GlobalVars.selectedLevel;
        Debug.Log("Last picked Level value: " + levelIndex +" Global value: "+GlobalVars.selectedLevel);


        //always default position
        guiderTransform.position = worldTransformGO[worldIndex].position;

       
        totalProgressText = totalProgressGO.GetComponent<Text>();
        totalProgressText.text = ""+GlobalVars.totalStars;


        // Before the tutorial is done the star counter and both navigation arrows are hidden, and
        // the arrow sits half a unit below the guider.
        if(GlobalVars.hasCompletedWorldTutorial == false)
        {
            tutorialArrow_Transform = tutorialArrow.GetComponent<Transform>();
            

            //Set position of tutorial
            tutorialArrow_Transform.position = guiderTransform.position + new Vector3(0,-0.5f,0);

            totalProgressUIElement.SetActive(false);
            rightNaviGO.SetActive(false);
            leftNaviGO.SetActive(false);
        }

         if(GlobalVars.hasCompletedWorldTutorial == true)
        {
            Destroy(tutorialArrow);
            totalProgressUIElement.SetActive(true);
            rightNaviGO.SetActive(true);
            leftNaviGO.SetActive(true);
        }


        // Runs before the level restore and before any UnlockWorld.Start, because Unity runs Awake
        // before Start and those Start calls read the unlockPrice set here.
        CheckWorldProgress();
        




        // -1 means the scene opened on the world overview, so there is no back button and
        // backIndex is 1.
        if(GlobalVars.selectedLevel == -1)
        {
            backBtn.SetActive(false);

           GlobalVars.backIndex = 1;

           if(GlobalVars.isPlatform == "Switch")
            {
                switchB_Home.SetActive(true);
            }
        }


      

        if(GlobalVars.selectedLevel != -1)
        {
            // The container must be active first, because the tag search in FindLevelButtons only
            // finds active objects.
            worldProperties[worldIndex].worldContainerGO.SetActive(true);
  
            FindLevelButtons();

            //Set changed values to the max values
            guiderTransform.position = levelGO[levelIndex].GetComponent<Transform>().position;
            maxLevelIndex = worldProperties[worldIndex].totalLevels;
            GlobalVars.worldName = worldProperties[worldIndex].worldName;
            GlobalVars.maxLevels = maxLevelIndex;

            backBtn.SetActive(true);
            GlobalVars.backIndex = 2;
            hasPickedWorld = true;

            if(GlobalVars.isPlatform == "Switch")
            {
                switchB_Worlds.SetActive(true);
                switchB_Home.SetActive(false);
            }
            
        }


        UpdateLanguage();

        //Check for game ending
        CheckEnding();
    }

    // Update is called once per frame
    void Update()
    {

        // isInputEnabled is cleared while the shop is open and allInputDisabled is set by
        // CheckEnding, so either one blocks every key here.
        if(Input.GetKeyDown(KeyCode.Escape) && GlobalVars.isInputEnabled && !GlobalVars.allInputDisabled)
        {
            BackToMenu();
        }

        //Go next/right
        if(Input.GetKeyDown("d") && GlobalVars.hasCompletedWorldTutorial && GlobalVars.isInputEnabled && !GlobalVars.allInputDisabled )
        {
            moveNext();
            PlayTap();

        }

        //Go previous/left
        if(Input.GetKeyDown("a") && GlobalVars.hasCompletedWorldTutorial && GlobalVars.isInputEnabled && !GlobalVars.allInputDisabled)
        {
            movePrevious();
            PlayTap();
        }

       




    }

    /// <summary>
    /// hasPickedWorld makes the two branches exclusive, so a press moves either the world or the
    /// level, never both. Example: with totalUnlockedWorlds 3, worldIndex 2 goes to 3 and wraps to
    /// 0; with maxLevelIndex 10, levelIndex 9 goes to 10 and wraps to 0.
    /// </summary>
    public void moveNext()
    {
        if(GlobalVars.hasCompletedWorldTutorial )
        {
            if(!hasPickedWorld && worldIndex < GlobalVars.totalUnlockedWorlds)
        {
            worldIndex += 1;

            //go to the start of the cycle
            if(worldIndex >= GlobalVars.totalUnlockedWorlds)
            {
                worldIndex = 0 ;
            }

            guiderTransform.position = worldTransformGO[worldIndex].position;

        }

        if(hasPickedWorld && levelIndex < maxLevelIndex)
        {
            levelIndex += 1;

            if(levelIndex >= maxLevelIndex)
            {
                levelIndex = 0 ;
            }

            guiderTransform.position = levelGO[levelIndex].GetComponent<Transform>().position;
        }
        }
    }

    /// <summary>
    /// Mirror of moveNext. worldIndex 0 drops to -1 and wraps to totalUnlockedWorlds-1, and
    /// levelIndex 0 wraps to maxLevelIndex-1; a levelIndex already at -1 fails the guard and does
    /// not move.
    /// </summary>
    public void movePrevious()
    {
        if(GlobalVars.hasCompletedWorldTutorial )
        {
             if(!hasPickedWorld && worldIndex > -1)
        {
            worldIndex -= 1;

            //go to the end of the cycle
            if(worldIndex <= -1)
            {
                worldIndex = GlobalVars.totalUnlockedWorlds-1 ;
            }

            guiderTransform.position = worldTransformGO[worldIndex].position; 

        }

        if(hasPickedWorld && levelIndex > -1)
        {
            levelIndex -= 1;

            if(levelIndex <= -1)
            {
                levelIndex = maxLevelIndex-1;
            }

            guiderTransform.position = levelGO[levelIndex].GetComponent<Transform>().position;
        }
        }
       
    }


    // The shown world's level buttons, in level order
    public void FindLevelButtons()
    {
        levelGO = GameObject.FindGameObjectsWithTag("LevelsButtons");
        // Tag search order is not guaranteed, so the buttons are sorted by LevelProperties.levelID
        // to make position i the i-th level; every tagged object must carry LevelProperties.
        System.Array.Sort(levelGO, (a, b) => a.GetComponent<LevelProperties>().levelID.CompareTo(b.GetComponent<LevelProperties>().levelID));
    }

    public void PickLevel(int levelID)
    {
        // The scene name is the world's worldName followed by "_Level_" and the ID, so levelID 3
        // loads worldName + "_Level_3"; the transition lasts 2 seconds.
        StartCoroutine(goToScript.transitionate("SCENE", worldProperties[worldIndex].worldName +"_Level_"+levelID, 2f)  );
    }



    /// <summary>
    /// Undoes the level view: hides the container, clears maxLevels, returns the guider to the
    /// world and sets selectedLevel to -1, so a reload opens on the world overview.
    /// </summary>
    public void BackToWorld()
    {
        worldProperties[worldIndex].worldContainerGO.SetActive(false);

       

        GlobalVars.maxLevels = 0;
        hasPickedWorld = false;
        guiderTransform.position = worldTransformGO[worldIndex].position;
     backBtn.SetActive(false);

    levelIndex =-1;
    GlobalVars.selectedLevel = levelIndex;

    // tutorialArrow_Transform is only assigned in Awake when the tutorial is incomplete, and this
    // guard requires that same state.
    if(GlobalVars.hasCompletedWorldTutorial == false && GlobalVars.selectedWorld == 0)
    {
        tutorialArrow_Transform.position = guiderTransform.position + new Vector3(0,-0.5f,0);
    }

        if(GlobalVars.isPlatform == "Switch")
            {
               
                switchB_Worlds.SetActive(false);
                switchB_Home.SetActive(true);
            }

       
    }


    public void BackToMenu()
    {
        StartCoroutine( goToScript.transitionate("SCENE", "Menu", 2f)  );
    }

    

    public void PlaySubmit()
    {
        if(GlobalVars.isSFXEnabled)
        {
            sfxSource.clip = gameSFX[0];
            sfxSource.Play();
        }
        
    }

    public void PlayTap()
    {
        if(GlobalVars.isSFXEnabled)
        {
            sfxSource.clip = gameSFX[1];
            sfxSource.Play();
        }
    }

    public void PlayIncorrect()
    {
        if(GlobalVars.isSFXEnabled)
        {
            sfxSource.clip = gameSFX[2];
            sfxSource.Play();
        }
    }

    /// <summary>
    /// Lock-related clips use the second source so they can sound together with the submit or
    /// incorrect clip on the first.
    /// </summary>
    public void PlayLocked()
    {
        if(GlobalVars.isSFXEnabled)
        {
            sfxSource2.clip = gameSFX[3];
            sfxSource2.Play();
        }
    }

    public void PlayUnlocked()
    {
        if(GlobalVars.isSFXEnabled)
        {
            sfxSource2.clip = gameSFX[4];
            sfxSource2.Play();
        }
    }

    public void PlayParticlesSound()
    {
        if(GlobalVars.isSFXEnabled)
        {
            sfxSource2.clip = gameSFX[5];
            sfxSource2.Play();
        }
    }

    public void PlayNotification()
    {
        if(GlobalVars.isSFXEnabled)
        {
           
            sfxSource2.clip = gameSFX[6];
            sfxSource2.Play();
        }
    }

    /// <summary>
    /// The input flag doubles as the shop-open state: OpenShop needs input enabled and CloseShop
    /// needs it disabled, so a repeated open or close after the flag flips is ignored.
    /// </summary>
    public void UIDisplay(string action)
    {
        if(action == "OpenShop" && GlobalVars.isInputEnabled)
        {
            Debug.Log("Opening Shop");
            levelSelectUIAnim.SetTrigger("CloseUI");
            shopUIAnim.SetTrigger("OpenShop");

            if(GlobalVars.isPlatform == "Switch")
            {
                RefreshShopOptions();
            }

            // The flag flips 0.17 seconds later; from then on Escape, A and D do nothing until
            // EnableInput runs.
            Invoke("DisableInput", 0.17f);
        }

        if(action == "CloseShop" && !GlobalVars.isInputEnabled)
        {
            Debug.Log("Closing Shop");
            levelSelectUIAnim.SetTrigger("OpenUI");
            shopUIAnim.SetTrigger("CloseShop");

            Invoke("EnableInput", 0.17f);
        }
    }

    /// <summary>
    /// Called only on Switch when the shop opens, so the highlight matches shopIndex for controller
    /// navigation.
    /// </summary>
    public void RefreshShopOptions()
    {
            if(shopIndex == 1)
            {
                btnEffectyes.HoverEffect();
                btnEffectno.UnselectEffect();
            }

            if(shopIndex == 2)
            {
                btnEffectno.HoverEffect();
                btnEffectyes.UnselectEffect();
            }
    }

      public void DisableInput()
    {
        GlobalVars.isInputEnabled = false;
    }

    public void EnableInput()
    {
        GlobalVars.isInputEnabled = true;
    }


    /// <summary>
    /// The two branches are exclusive. A shortfall shakes the current world's lock and shows the
    /// error text, which is restored after 1 second. A purchase closes the shop and times its
    /// sounds at 1 and 3.5 seconds to match waitforUnlock's 3.5-second wait; input comes back only
    /// at the end of that coroutine.
    /// </summary>
    public void CheckPurchase()
    {

        if(GlobalVars.totalStars < GlobalVars.unlockPrice)
        {
            lock_BodyPartAnim[worldIndex].SetTrigger("Trigger_error");
            ShopDescriptionError();
            PlayIncorrect();
            PlayLocked();
            Invoke("ShopDescriptionNormal", 1f);
           
        }


        if(GlobalVars.totalStars >= GlobalVars.unlockPrice)
        {
            GlobalVars.isPurchasing = true;
            Debug.Log("PURCHASE COMPLETED!");
           
            PlaySubmit();
            PlayUnlocked();
            shopUIAnim.SetTrigger("CloseShop");
            Invoke("PlayNotification", 1f);
            Invoke("PlayParticlesSound", 3.5f);
            StartCoroutine(waitforUnlock(3.5f));
        }

    }


    public void CheckWorldProgress()
    {
        // The count is reset first, so repeated calls after each unlock recount from zero instead
        // of adding to the old total.
        GlobalVars.totalAvailableWorlds = 0;
       
        // For each world, status 1 hides its lock object; any other status hides its UI holder,
        // which waitforUnlock re-enables after a purchase.
        if(GlobalVars.forest_World_Status == 1)
        {
            Debug.Log("forest_World_Status="+GlobalVars.forest_World_Status);
            
            GlobalVars.totalAvailableWorlds ++ ;
            LockGO[0].SetActive(false);
        }

        else
        {
            worldUIHolder[0].SetActive(false);
        }


        if(GlobalVars.beach_World_Status == 1)
        {
            GlobalVars.totalAvailableWorlds ++ ;
            LockGO[1].SetActive(false);
        }
        else
        {
            worldUIHolder[1].SetActive(false);
        }


        if(GlobalVars.spooky_World_Status == 1)
        {
            GlobalVars.totalAvailableWorlds ++ ;
            LockGO[2].SetActive(false);
        }
        else
        {
            worldUIHolder[2].SetActive(false);
        }



        if(GlobalVars.japanese_World_Status == 1)
        {
            GlobalVars.totalAvailableWorlds ++ ;
            LockGO[3].SetActive(false);
        }
        else
        {
            worldUIHolder[3].SetActive(false);
        }



         if(GlobalVars.snow_World_Status == 1)
        {
            GlobalVars.totalAvailableWorlds ++ ;
            LockGO[4].SetActive(false);
        }
        else
        {
            worldUIHolder[4].SetActive(false);
        }

        // The price grows with the unlocked count, e.g. forest and beach unlocked gives 2 and a
        // price of 40. A count of 0 or 5 matches no case and keeps the previous unlockPrice.
        switch (GlobalVars.totalAvailableWorlds)
        {
            case 1:
            GlobalVars.unlockPrice = 25;
            break;

            case 2:
            GlobalVars.unlockPrice = 40;
            break;

            case 3:
            GlobalVars.unlockPrice = 50;
            break;

            case 4:
            GlobalVars.unlockPrice = 60;
            break;
        }


        Debug.Log("Total Available World: "+ GlobalVars.totalAvailableWorlds);
        Debug.Log("Total Price for next world:"+ GlobalVars.unlockPrice);
        

    }

    /// <summary>
    /// Restores the sale text by reapplying UpdateLanguage, which also rewrites the navigation and
    /// yes/no labels.
    /// </summary>
    public void ShopDescriptionNormal()
    {
        UpdateLanguage();
        
    }

    /// <summary>
    /// A language code outside this set leaves the sale description as it was.
    /// </summary>
    public void ShopDescriptionError()
    {
      if(GlobalVars.language == "EN")
        {saleDescriptionTxt.text =  "Not enough stars!";}

      if(GlobalVars.language == "ES")
      {saleDescriptionTxt.text =  "¡No tienes suficientes estrellas!";}

      if(GlobalVars.language == "JP")
      {saleDescriptionTxt.text =  "スターが足りません！";}

      if(GlobalVars.language == "KR")
      {saleDescriptionTxt.text =  "별이 부족합니다!";}

      if(GlobalVars.language == "RU")
      {saleDescriptionTxt.text =  "Недостаточно звезд!";}

      if(GlobalVars.language == "CHS")
      {saleDescriptionTxt.text =  "没有足够的星星";}

      if(GlobalVars.language == "CHT")
      {saleDescriptionTxt.text =  "沒有足夠的星星";}

      if(GlobalVars.language == "PT")
      {saleDescriptionTxt.text =  "Estrelas insuficientes!";}

      if(GlobalVars.language == "DE")
      {saleDescriptionTxt.text =  "Nicht genügend Sterne!";}

      if(GlobalVars.language == "FR")
      {saleDescriptionTxt.text =  "Étoiles insuffisantes!";}

      if(GlobalVars.language == "IT")
      {saleDescriptionTxt.text =  "Stelle insufficienti!";}
    }



    public IEnumerator waitforUnlock(float waitTime)
    {
        // The lock animations start at once, and the state changes happen only after the wait so
        // they land when the animation ends.
        lock_BodyPartAnim[worldIndex].SetTrigger("Trigger_unlock");
        lock_BlockedFrameAnim[worldIndex].SetTrigger("Trigger_unlock");
        yield return new WaitForSeconds(waitTime);


        // The particles become a child of the guider and keep their prefab's local offset
        // (worldPositionStays is false).
        Instantiate(unlockParticles, guiderTransform, false);

            // A worldIndex outside 0..4 changes no status.
            switch (worldIndex)
            {
                case 0:
                    GlobalVars.forest_World_Status = 1;
                    break;

                case 1:
                    GlobalVars.beach_World_Status = 1;
                    break;

                case 2:
                    GlobalVars.spooky_World_Status = 1;
                    break;

                case 3:
                    GlobalVars.japanese_World_Status = 1;
                    break;

                case 4:
                    GlobalVars.snow_World_Status = 1;
                    break;

                default:
                    break;   

            }

            // The stars are deducted with the old price before CheckWorldProgress raises it.
            // Example: with 1 world, price 25 and 30 stars, this leaves 5 stars, then the count
            // becomes 2 and the price 40.
            GlobalVars.totalStars -= GlobalVars.unlockPrice;
            totalProgressText.text = ""+GlobalVars.totalStars;

            // Re-shows the holder that CheckWorldProgress hid while the world was locked.
            worldUIHolder[worldIndex].SetActive(true);

            CheckWorldProgress();

            levelSelectUIAnim.SetTrigger("OpenUI");

            for (int i = 0; i < LockGO.Length; i++)
            {
                // Every LockGO entry must carry UnlockWorld, so the remaining locks show the newly
                // computed price.
                LockGO[i].GetComponent<UnlockWorld>().RefreshPrice();
            }
            Invoke("EnableInput", 0.17f);


            GlobalVars.isPurchasing = false;

            // The save runs last, so it stores the new status, the reduced stars and the cleared
            // isPurchasing.
            storageScript.SaveData();
    }


    /// <summary>
    /// A language code outside these eleven leaves every label unchanged.
    /// </summary>
    public void UpdateLanguage()
    {
      if(GlobalVars.language == "EN")
        {
            nextText.text =  "Next";
            previousText.text =  "Previous";
            yesTxt.text = "Yes";
            noTxt.text = "No";
            saleDescriptionTxt.text = "Unlock this world?";
        }

      if(GlobalVars.language == "ES")
      {
            nextText.text =  "Siguiente";
            previousText.text =  "Anterior";
            yesTxt.text = "Sí";
            noTxt.text = "No";
            saleDescriptionTxt.text = "¿Desbloquear este mundo?";
      }

      if(GlobalVars.language == "JP")
      {
            nextText.text =  "次";
            previousText.text =  "前";
            yesTxt.text = "はい";
            noTxt.text = "いいえ";
            saleDescriptionTxt.text = "この世界をアンロックしますか？";
      }

      if(GlobalVars.language == "KR")
      {
            nextText.text =  "다음";
            previousText.text =  "이전";
            yesTxt.text = "네";
            noTxt.text = "아니오";
            saleDescriptionTxt.text = "이 월드를 해금하시겠습니까?";
      }

      if(GlobalVars.language == "RU")
      {
            nextText.text =  "Далее";
            previousText.text =  "Назад";
            yesTxt.text = "Да";
            noTxt.text = "Нет";
            saleDescriptionTxt.text = "Открыть этот мир?";
      }

      if(GlobalVars.language == "CHS")
      {
            nextText.text =  "下一关";
            previousText.text =  "前一关";
            yesTxt.text = "是";
            noTxt.text = "不";
            saleDescriptionTxt.text = "是否解锁此世界？";
      }

      if(GlobalVars.language == "CHT")
      {
            nextText.text =  "下一關";
            previousText.text =  "前一關";
            yesTxt.text = "是";
            noTxt.text = "不";
            saleDescriptionTxt.text = "是否解鎖此世界？";
      }

      if(GlobalVars.language == "PT")
      {
            nextText.text =  "Próximo";
            previousText.text =  "Anterior";
            yesTxt.text = "Sim";
            noTxt.text = "Não";
            saleDescriptionTxt.text = "Desbloquear este mundo?";
      }

      if(GlobalVars.language == "DE")
      {
            nextText.text =  "Nächstes";
            previousText.text =  "Letztes";
            yesTxt.text = "Ja";
            noTxt.text = "Nein";
            saleDescriptionTxt.text = "Diese Welt freischalten?";
      }

      if(GlobalVars.language == "FR")
      {
            nextText.text =  "Suivant";
            previousText.text =  "Précédent";
            yesTxt.text = "Oui";
            noTxt.text = "Non";
            saleDescriptionTxt.text = "Déverrouiller ce monde?";
      }

      if(GlobalVars.language == "IT")
      {
            nextText.text =  "Seguente";
            previousText.text =  "Precedente";
            yesTxt.text = "Sì";
            noTxt.text = "No";
            saleDescriptionTxt.text = "Sbloccare questo mondo?";
      }
    }

    public void CheckEnding()
    {
        // The first-time ending needs each of the five worlds' ten level progress values to total
        // at least 50, e.g. ten levels at 5 each reach exactly 50.
        if( GlobalVars.hasCompletedBaseGame == false
            &&
            (GlobalVars.forest_Level_1_Progress + GlobalVars.forest_Level_2_Progress
            + GlobalVars.forest_Level_3_Progress + GlobalVars.forest_Level_4_Progress + GlobalVars.forest_Level_5_Progress
            + GlobalVars.forest_Level_6_Progress + GlobalVars.forest_Level_7_Progress + GlobalVars.forest_Level_8_Progress + GlobalVars.forest_Level_9_Progress
            + GlobalVars.forest_Level_10_Progress) >= 50

            &&

            (GlobalVars.beach_Level_1_Progress + GlobalVars.beach_Level_2_Progress
            + GlobalVars.beach_Level_3_Progress + GlobalVars.beach_Level_4_Progress + GlobalVars.beach_Level_5_Progress
            + GlobalVars.beach_Level_6_Progress + GlobalVars.beach_Level_7_Progress + GlobalVars.beach_Level_8_Progress + GlobalVars.beach_Level_9_Progress
            + GlobalVars.beach_Level_10_Progress) >= 50

            &&

            (GlobalVars.spooky_Level_1_Progress + GlobalVars.spooky_Level_2_Progress
            + GlobalVars.spooky_Level_3_Progress + GlobalVars.spooky_Level_4_Progress + GlobalVars.spooky_Level_5_Progress
            + GlobalVars.spooky_Level_6_Progress + GlobalVars.spooky_Level_7_Progress + GlobalVars.spooky_Level_8_Progress + GlobalVars.spooky_Level_9_Progress
            + GlobalVars.spooky_Level_10_Progress) >= 50

            &&

            (GlobalVars.japan_Level_1_Progress + GlobalVars.japan_Level_2_Progress
            + GlobalVars.japan_Level_3_Progress + GlobalVars.japan_Level_4_Progress + GlobalVars.japan_Level_5_Progress
            + GlobalVars.japan_Level_6_Progress + GlobalVars.japan_Level_7_Progress + GlobalVars.japan_Level_8_Progress + GlobalVars.japan_Level_9_Progress
            + GlobalVars.japan_Level_10_Progress) >= 50

            &&

            (GlobalVars.snow_Level_1_Progress + GlobalVars.snow_Level_2_Progress
            + GlobalVars.snow_Level_3_Progress + GlobalVars.snow_Level_4_Progress + GlobalVars.snow_Level_5_Progress
            + GlobalVars.snow_Level_6_Progress + GlobalVars.snow_Level_7_Progress + GlobalVars.snow_Level_8_Progress + GlobalVars.snow_Level_9_Progress
            + GlobalVars.snow_Level_10_Progress) >= 50
      )
        {


            if(GlobalVars.isPlatform == "PC")
            {
                steamAchievements.CompleteSteamAchievement("ACH_FIND_ALL");
            }

            // On the ending, the music stops over 1.5 seconds and all input is blocked before the
            // 2-second move to Credits; hasCompletedBaseGame is not set here.
            BGMPlayerScript.StopBGMTimed(1.5f);

            levelSelectUIAnim.SetTrigger("CloseUI");
            GlobalVars.allInputDisabled = true;
            PlayParticlesSound();

            StartCoroutine( goToScript.transitionate("SCENE", "Credits", 2f)  );
        }


          // On PC, a finished base game still grants the achievement whenever its status flag
          // reads false, separately from the first-time ending.
          if(GlobalVars.isPlatform == "PC" && GlobalVars.hasCompletedBaseGame == true  && steamAchievements.FIND_ALL_STARS_STATUS ==false)
            {
                steamAchievements.CompleteSteamAchievement("ACH_FIND_ALL");
            }

    }

}
