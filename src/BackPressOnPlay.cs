/*
 * Escape starts a two-step exit. The first press shows backPressInfo, pauses through GameAttribute
 * and sets exitIsOn for about 60 seconds of smoothed frame time. A second press in that window
 * loads LevelScreen. Otherwise the coroutine hides the message, unpauses and clears exitIsOn.
 */
using UnityEngine;
using System.Collections;

public class BackPressOnPlay : MonoBehaviour {
    public GameObject backPressInfo;
    bool exitIsOn;

    void Update() {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            if(exitIsOn == true) {
                Application.LoadLevel("LevelScreen");
            }
            else if(exitIsOn == false) {
                // The coroutine is started by name, so StopCoroutine must use the same string to
                // stop any earlier run.
                StopCoroutine("showBackPressMessage");
                StartCoroutine("showBackPressMessage");
            }
        }
    }

    IEnumerator showBackPressMessage() {
        exitIsOn = true;
        backPressInfo.gameObject.SetActive(true);
        GameAttribute.instance.setPause(true);
        float wtime = 0;
        while(wtime < 60f) {
            wtime += Time.smoothDeltaTime;
            yield return 0;
        }

        backPressInfo.gameObject.SetActive(false);
        GameAttribute.instance.setPause(false);
        exitIsOn = false;
    }
}
