/*
 * Handles the OK buttons on the game-over and level-complete popups. After game over, it reloads
 * the gameplay scene and re-runs the selection handler for the level GameDB holds as current.
 * After level completion, it loads the level-select scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenLevelScreen : MonoBehaviour {

    /// <summary>
    /// Assigned in Start; it is null until this component has started.
    /// </summary>
    public static OpenLevelScreen instance;

    public Button okAfteGameOver, okAfteLevelComplete;

	// Use this for initialization
	void Start () {
        instance = this;

        okAfteGameOver.onClick.AddListener(() =>
        {
            restartLevelFunc();
        });

        okAfteLevelComplete.onClick.AddListener(() =>
        {
            openLevelSceneFunc();
        });
    }
	
	// Update is called once per frame
	void Update () {
	}

    void restartLevelFunc()
    {
        Application.LoadLevel("GamePlayScreen");

        // The stored level number picks the matching LevelUICtrl handler, which re-checks the
        // unlock and shows that level's info panel. For example, 7 calls level7Func. Values
        // outside 1 to 12 match no case, so nothing follows the scene load.
        switch (GameDB.instance.getCurLevel())
        {
            case 1:
                LevelUICtrl.instance.level1Func();
                break;
            case 2:
                LevelUICtrl.instance.level2Func();
                break;
            case 3:
                LevelUICtrl.instance.level3Func();
                break;
            case 4:
                LevelUICtrl.instance.level4Func();
                break;
            case 5:
                LevelUICtrl.instance.level5Func();
                break;
            case 6:
                LevelUICtrl.instance.level6Func();
                break;
            case 7:
                LevelUICtrl.instance.level7Func();
                break;
            case 8:
                LevelUICtrl.instance.level8Func();
                break;
            case 9:
                LevelUICtrl.instance.level9Func();
                break;
            case 10:
                LevelUICtrl.instance.level10Func();
                break;
            case 11:
                LevelUICtrl.instance.level11Func();
                break;
            case 12:
                LevelUICtrl.instance.level12Func();
                break;
        }

    }
    /// <summary>
    /// Reloading the level-select scene makes a fresh LevelUICtrl run Start, which re-reads locks,
    /// stars and missions.
    /// </summary>
    void openLevelSceneFunc()
    {
        Application.LoadLevel("LevelScreen");
    }
}
