/*
 * Plays the first music clip with a volume fade-in and fades it out on request. In the "Game"
 * scene the fades follow GameEvents.gameStatus: status 0 fades in and status 2 or 3 fades out. In
 * other scenes the soundFadeIn and soundFadeOut flags drive the fades, and playback stops as soon
 * as background music is disabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MusicPlayer : MonoBehaviour
{
    public AudioClip[] Music;
    private AudioSource audioSource;
    private bool soundFadeOut;
    private bool soundFadeIn;
    public float targetVolume = 1f;
    public float soundTweenSpeed = 0.2f;
    public string scene = "Game";
    /// <summary>
    /// Added to soundTweenSpeed to give the fade rate per second. With both defaults the rate is
    /// 0.4, so a fade from 0 to 1 takes 2.5 seconds.
    /// </summary>
    private float soundFadeSpeed = 0.2f;
    public GameEvents gameEventsScript;

    public void Awake() 
    {
    audioSource = GetComponent<AudioSource>();
    
   	}
	    public void Start() 
    {	
    PlayMusic();
   
    }

    public void PlayMusic() {
        if (GlobalVars.isBGMEnabled) {
         audioSource.clip = Music[0];
         // Starts silent so Update can raise the volume toward targetVolume.
         audioSource.volume = 0f;
         audioSource.Play();
         soundFadeIn = true;
        }
        
        }
        
        public void StopSFX() {
            if (audioSource.isPlaying) {
                soundFadeOut = true;
            }


        }
   /// <summary>
   /// Changes the fade speed along with starting the fade-out. For example, s = 0.8 with a tween
   /// speed of 0.2 gives a rate of 1.0 per second, so full volume reaches 0 in 1 second.
   /// </summary>
   public void StopBGMTimed(float s) {
            if (audioSource.isPlaying) {
                soundFadeOut = true;
                soundFadeSpeed = s;
            }


        }
    
	    public void Update()
	{
        if (scene == "Game") {
            // In the "Game" scene the soundFadeOut flag only blocks fade-in, and only gameStatus 2
            // or 3 lowers the volume.
            if (gameEventsScript.gameStatus == 0) {
                if (soundFadeIn) {
            if (GlobalVars.isBGMEnabled && audioSource.volume < targetVolume && soundFadeOut == false) {
            audioSource.volume += (soundFadeSpeed + soundTweenSpeed) * Time.deltaTime;
            }
	    }       
             }


            if (gameEventsScript.gameStatus == 2 || gameEventsScript.gameStatus == 3) {
              if (scene == "Game" && GlobalVars.isBGMEnabled && audioSource.volume > 0) {
                    audioSource.volume -= (soundFadeSpeed + soundTweenSpeed) * Time.deltaTime;
            }
            }
        }

        if (scene != "Game") {
            if (soundFadeIn) {
            if (GlobalVars.isBGMEnabled && audioSource.volume < targetVolume && soundFadeOut == false) {
            audioSource.volume += (soundFadeSpeed + soundTweenSpeed) * Time.deltaTime;
            }
	    }
        if (soundFadeOut) {
            if (GlobalVars.isBGMEnabled && audioSource.volume > 0) {
                    audioSource.volume -= (soundFadeSpeed + soundTweenSpeed) * Time.deltaTime;
            }
        }

        // Outside "Game", turning background music off stops playback at once, with no fade.
        if (!GlobalVars.isBGMEnabled && audioSource.isPlaying) {
             audioSource.Stop();

        }
        }



       
	}
}
