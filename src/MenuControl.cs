/*
 * Escape activates the exitscreen object, and nothing here hides it again; exit() quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControl : MonoBehaviour
{
    public GameObject exitscreen;

    void Start ()
    {
    }

    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitscreen.SetActive(true);
        }
    }

    public void exit()
    {
        Application.Quit();
    }
}
