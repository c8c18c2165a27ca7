using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour
{
    [Header("Transition Objects")]
    private GameObject transitionCanvas;
    private Animator transition;

    //assign the transition objects
    public void Awake()
    {
        // Needs an object named CanvasTransition with an Animator, or Awake throws here.
        transitionCanvas = GameObject.Find("CanvasTransition");
        transition = transitionCanvas.GetComponent<Animator>();
    }

    /// <summary>
    /// Animates the transition. 
    /// </summary>
    /// <param name="option">"QUIT" to quit the application, "SCENE" to load a scene</param>
    /// <param name="sceneName">the name of the next scene to load</param>
    /// <param name="transitionTime">amount of time for the sequence to be finished</param>
    public IEnumerator transitionate(string option, string sceneName, float transitionTime)
    {
        // The trigger fires at once, and the next step waits transitionTime so the animation can
        // play first.
        transition.SetTrigger("StartTransition");
        yield return new WaitForSeconds(transitionTime); //wait for animations to play
        
        // Any option other than QUIT or SCENE only plays the animation. Must be run through
        // StartCoroutine.
        if(option == "QUIT")
        {
            Application.Quit();
        }

        if(option == "SCENE")
        {
            SceneManager.LoadScene(sceneName); //load the named scene
        }
    }
}
