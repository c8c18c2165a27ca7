/*
 * Every so often picks a random ambient clip and plays it at that clip's own volume, but only
 * while gameStatus is 1 and SFX are enabled. When gameStatus becomes 2 or 3, Update fades the
 * current volume down.
 */
using UnityEngine;

public class SFXPlayer : MonoBehaviour
{
    [Tooltip("Insert all randomly SFX That will be played every X seconds")]
    public AudioClip[] SFX_Sounds;
    [Tooltip("The target volume for each SFX inserted in SFX_sounds")]
    
    public float[] targetVolumes;
    public float soundTweenSpeed = 0f;
    private int random_value;
    private GameEvents gameEventsScript;
    private AudioSource audioSource; 
    private float soundFadeSpeed = 0.3f;
    [Header("SFX Repeating params")]
    [Tooltip("Min range of time, If left on 0 will use generic values in code, will always work ")]
    public float minRange = 30f;
    [Tooltip("Max range of time ")]
    public float maxRange = 60f;

    
	// Start is called before the first frame update
	void Start()
	{	
        // Requires a GameObject named "GameEvents" in the scene.
        gameEventsScript = GameObject.Find("GameEvents").GetComponent<GameEvents>();
        audioSource = GetComponent<AudioSource>();
        // Both the first delay and the repeat interval are drawn once here, between minRange and
        // maxRange seconds. Every later clip therefore plays at the same fixed interval.
        InvokeRepeating("PlayRandomSFX", UnityEngine.Random.Range(minRange,maxRange), UnityEngine.Random.Range(minRange,maxRange)); 
	}
    
    void Update()
    {
        // Lowers the volume at soundFadeSpeed plus soundTweenSpeed per second, which is 0.3 with
        // the defaults. The next PlayRandomSFX call resets the volume.
        if (gameEventsScript.gameStatus == 2 || gameEventsScript.gameStatus == 3) {
              if (GlobalVars.isSFXEnabled && audioSource.volume > 0) {
                    audioSource.volume -= (soundFadeSpeed + soundTweenSpeed) * Time.deltaTime;
            }
            }
           
    }
    
    public void PlayRandomSFX() {
        // The index is drawn on every call, even when nothing is played. Random.Range with int
        // arguments excludes the upper bound, so the index always falls within SFX_Sounds.
        random_value = UnityEngine.Random.Range(0,SFX_Sounds.Length);
        if (gameEventsScript.gameStatus == 1 && GlobalVars.isSFXEnabled) {
         audioSource.clip = SFX_Sounds[random_value];
         audioSource.volume = targetVolumes[random_value];
         Debug.Log("Playing SFX:" + audioSource.clip.name);
         audioSource.Play();
        
        }
        }
        
}
