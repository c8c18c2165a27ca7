/*
 * Shows the current world unlock price on a lock. Start caches the lock animators and writes
 * GlobalVars.unlockPrice only while lockObject is active. RefreshPrice, called from
 * LevelSelectEvents.waitforUnlock after the price is recomputed, rewrites that label for locks
 * that are still active.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UnlockWorld : MonoBehaviour
{
    public int worldID;

    public WorldProperties wpScript;
    public LevelSelectEvents lseScript;

    public TextMeshProUGUI unlockPriceTxt;
    public GameObject lockObject;
    public GameObject lockObjectBG;
    Animator lockObjectAnim;
    Animator lockObjectBGAnim;
     
    // Start is called before the first frame update
    void Start()
    {
        // An inactive lock belongs to an already unlocked world, so its price text is not set.
        if(lockObject.activeSelf)
        {   
            lockObjectAnim = lockObject.GetComponent<Animator>();
            lockObjectBGAnim = lockObjectBG.GetComponent<Animator>();
            unlockPriceTxt.text = ""+GlobalVars.unlockPrice;
        }
        else
        {
           Debug.Log(lockObject.name +"is disabled"); 
        }
        
    }

    public void RefreshPrice()
    {
        if(lockObject.activeSelf)
        {  
             unlockPriceTxt.text = ""+GlobalVars.unlockPrice;
        }

       
    }
}
