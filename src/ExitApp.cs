/*
 * Implements press-Escape-twice-to-quit: the first press shows exitInfo and sets exitIsOn for
 * about two seconds, and a second press inside that window quits the application.
 */
using UnityEngine;
using System.Collections;

public class ExitApp: MonoBehaviour
{
    public GameObject exitInfo;
    private bool exitIsOn = false;


    void Update()
    {   
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (exitIsOn)
                {
                    Application.Quit();
                }
                else
                {
                    StopCoroutine("showExitMessage");
                    StartCoroutine("showExitMessage");
                }
            }
        
    }

    IEnumerator showExitMessage()
    {
        exitIsOn = true;
        exitInfo.gameObject.SetActive(true);
        float wtime = 0;
        while (wtime < 2)
        {
            // Adding up smoothDeltaTime until it reaches 2 makes the window about two seconds of
            // frame time, not a fixed number of frames.
            wtime += Time.smoothDeltaTime;
            yield return 0;
        }

        exitInfo.gameObject.SetActive(false);
        exitIsOn = false;
    }
}
