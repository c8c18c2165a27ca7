using UnityEngine;

public class HowToPlayEvents : MonoBehaviour
{
    public GoToScene goToScript;
    
    //Detects android's back button and escape key, Only works on build
    public void Update()
    {
        // Each press starts another transition, including presses during the one-second wait.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(goToScript.transitionate("SCENE", "Menu", 1.0f));
        }
    }
}
