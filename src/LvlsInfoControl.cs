using UnityEngine;

/// <summary>
/// Lets the back key leave an info panel scene and return to the level menu.
/// </summary>
public class LvlsInfoControl : MonoBehaviour {
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back key reports as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("LevelScreen");
        }
    }
}
