/*
 * Drives the level-select menu. Start wires twelve buttons to per-level handlers and launches two
 * coroutines that wait for the GameDB singleton (and, for music, SoundCtrl) to exist. One
 * coroutine hides lock icons for unlocked levels and pushes each level's stars and mission bitmask
 * into AwardingStars and ShowMissionCompletion. The other plays or stops background music from the
 * stored mute setting. Each handler plays a click, records the chosen level in GameDB, then swaps
 * the level grid for that level's info panel. Levels 2 to 12 only open when their stored flag is
 * "true". The static instance lets OpenLevelScreen call these handlers from elsewhere.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUICtrl : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it stays null until this component has started, and later-started
    /// copies overwrite it.
    /// </summary>
    public static LevelUICtrl instance;

    public GameObject levelScreen;
    public GameObject levelInfoScreen;

    /// <summary>
    /// Button lN is bound to levelNFunc in Start; the numbering must stay aligned or a button opens
    /// the wrong level.
    /// </summary>
    public Button l1, l2, l3, l4, l5, l6, l7, l8, l9, l10, l11, l12;

    /// <summary>
    /// There is no overlay for level 1, which is always playable. checkLocks only ever deactivates
    /// these, so a level locked again in GameDB keeps its icon hidden until the scene reloads.
    /// </summary>
    public Image lock02, lock03, lock04, lock05, lock06, lock07, lock08, lock09, lock10, lock11, lock12;

    /// <summary>
    /// Each panel is shown by its level handler after levelScreen is hidden.
    /// </summary>
    public GameObject infoLevel1, infoLevel2, infoLevel3, infoLevel4, infoLevel5, infoLevel6,
                    infoLevel7, infoLevel8, infoLevel9, infoLevel10, infoLevel11, infoLevel12;

    // Use this for initialization
    void Start () {
        instance = this;

        l1.onClick.AddListener(() =>
        {
            level1Func();
        });

        l2.onClick.AddListener(() =>
        {
            level2Func();
        });

        l3.onClick.AddListener(() =>
        {
            level3Func();
        });

        l4.onClick.AddListener(() =>
        {
            level4Func();
        });

        l5.onClick.AddListener(() =>
        {
            level5Func();
        });

        l6.onClick.AddListener(() =>
        {
            level6Func();
        });

        l7.onClick.AddListener(() =>
        {
            level7Func();
        });

        l8.onClick.AddListener(() =>
        {
            level8Func();
        });

        l9.onClick.AddListener(() =>
        {
            level9Func();
        });

        l10.onClick.AddListener(() =>
        {
            level10Func();
        });

        l11.onClick.AddListener(() =>
        {
            level11Func();
        });

        l12.onClick.AddListener(() =>
        {
            level12Func();
        });

        // Started by name so the name-based StopCoroutine form can address it.
        StartCoroutine("checkLocks");

        // Stopping by name first means a second Start call never leaves two music checks running.
        StopCoroutine("waitGameDB");
        StartCoroutine("waitGameDB");
    }

    IEnumerator waitGameDB()
    {
        // yield return 0 resumes on the next frame, so this polls every frame until both
        // singletons have been assigned by their own Start methods.
        while (GameDB.instance == null || SoundCtrl.instance == null)
        {
            yield return 0;
        }

        // A mute value of 0 means sound on; any other value stops the music.
        if (GameDB.instance.getMute() == 0)
        {
            SoundCtrl.instance.PlayBgm();
        }
        else
        {
            SoundCtrl.instance.StopBgm();
        }
    }

    IEnumerator checkLocks()
    {
        while (GameDB.instance == null)
        {
            yield return 0;
        }

        // Unlock flags are stored as strings, and only the exact text "true" counts; any other
        // value leaves the lock icon showing.
        if (GameDB.instance.getLevel(2).Equals("true"))
        {
            lock02.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(3).Equals("true"))
        {
            lock03.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(4).Equals("true"))
        {
            lock04.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(5).Equals("true"))
        {
            lock05.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(6).Equals("true"))
        {
            lock06.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(7).Equals("true"))
        {
            lock07.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(8).Equals("true"))
        {
            lock08.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(9).Equals("true"))
        {
            lock09.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(10).Equals("true"))
        {
            lock10.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(11).Equals("true"))
        {
            lock11.gameObject.SetActive(false);
        }
        if (GameDB.instance.getLevel(12).Equals("true"))
        {
            lock12.gameObject.SetActive(false);
        }

        int numstars = 0;
        // Star counts for levels 1 to 12 are passed through unchanged.
        for (int i = 1; i <= 12; i++)
        {
            numstars = GameDB.instance.getStars(i);
            AwardingStars.instance.setStar(i, numstars);
        }

        int numMissns = 0;
        int missionMask = 0;
        string sts = "false";

        // The mission mask packs completed missions as bits: mission 0 adds 1, mission 1 adds 2,
        // mission 2 adds 4. For example, a level with missions 0 and 2 done gets 1 + 4 = 5.
        for (int i = 1; i <= 12; i++)
        {

            numMissns = 0;
            missionMask = 0;

            // Levels 1 to 6 have one mission, so the mask is 0 or 1.
            if (i >= 1 && i <= 6)
            {
                sts = GameDB.instance.getMissionSts(i, 0);
                if (sts.Equals("true"))
                {
                    numMissns++;
                    missionMask = 1;
                }
                ShowMissionCompletion.instance.setMarkMission(i, missionMask);

            }
            else if (i >= 7 && i <= 9)
            {
                sts = GameDB.instance.getMissionSts(i, 0);
                if (sts.Equals("true"))
                {
                    numMissns++;
                    missionMask++;
                }
                // For levels 7 to 9, setMarkMission is called twice: first with only mission 0's
                // bit, then with the final mask of 0 to 3. With both missions done, it receives 1
                // and then 3.
                ShowMissionCompletion.instance.setMarkMission(i, missionMask);

                sts = GameDB.instance.getMissionSts(i, 1);
                if (sts.Equals("true"))
                {
                    numMissns++;
                    missionMask = missionMask + 2;
                }
                ShowMissionCompletion.instance.setMarkMission(i, missionMask);

            }
            else
            {
                // Levels 10 to 12 have three missions and a single call with a mask of 0 to 7.
                sts = GameDB.instance.getMissionSts(i, 0);
                if (sts.Equals("true"))
                {
                    numMissns++;
                    missionMask = missionMask + 1;
                }
                sts = GameDB.instance.getMissionSts(i, 1);
                if (sts.Equals("true"))
                {
                    numMissns++;
                    missionMask = missionMask + 2;
                }
                sts = GameDB.instance.getMissionSts(i, 2);
                if (sts.Equals("true"))
                {
                    numMissns++;
                    missionMask = missionMask + 4;
                }
                ShowMissionCompletion.instance.setMarkMission(i, missionMask);
            }
        }

    }

    public void level1Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        // Level 1 skips the unlock check, so this always opens its info panel.
        GameDB.instance.setCurLevel(1);
        levelScreen.gameObject.SetActive(false);
        infoLevel1.gameObject.SetActive(true);

    }

    public void level2Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-2 clicked");
        // Levels 2 to 4 store the current level before checking the lock, so clicking a locked one
        // still changes GameDB's current level while the grid stays visible.
        GameDB.instance.setCurLevel(2);
        if (GameDB.instance.getLevel(2).Equals("true"))
        {
            levelScreen.gameObject.SetActive(false);
            infoLevel2.gameObject.SetActive(true);
        }


    }

    public void level3Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-3 clicked");
        GameDB.instance.setCurLevel(3);
        if (GameDB.instance.getLevel(3).Equals("true"))
        {
            print("Level-3 if");
            levelScreen.gameObject.SetActive(false);
            infoLevel3.gameObject.SetActive(true);
        }

    }

    public void level4Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-4 clicked");
        GameDB.instance.setCurLevel(4);
        if (GameDB.instance.getLevel(4).Equals("true"))
        {
            levelScreen.gameObject.SetActive(false);
            infoLevel4.gameObject.SetActive(true);
        }

    }

    public void level5Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-5 clicked");
        // From level 5 on, the current level is stored only when the level is unlocked.
        if (GameDB.instance.getLevel(5).Equals("true"))
        {
            GameDB.instance.setCurLevel(5);
            levelScreen.gameObject.SetActive(false);
            infoLevel5.gameObject.SetActive(true);
        }

    }

    public void level6Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-6 clicked");
        if (GameDB.instance.getLevel(6).Equals("true"))
        {
            GameDB.instance.setCurLevel(6);
            levelScreen.gameObject.SetActive(false);
            infoLevel6.gameObject.SetActive(true);
        }

    }

    public void level7Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-7 clicked");
        if (GameDB.instance.getLevel(7).Equals("true"))
        {
            GameDB.instance.setCurLevel(7);
            levelScreen.gameObject.SetActive(false);
            infoLevel7.gameObject.SetActive(true);
        }

    }

    public void level8Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-8 clicked");
        if (GameDB.instance.getLevel(8).Equals("true"))
        {
            GameDB.instance.setCurLevel(8);
            levelScreen.gameObject.SetActive(false);
            infoLevel8.gameObject.SetActive(true);
        }

    }

    public void level9Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-9 clicked");
        if (GameDB.instance.getLevel(9).Equals("true"))
        {
            GameDB.instance.setCurLevel(9);
            levelScreen.gameObject.SetActive(false);
            infoLevel9.gameObject.SetActive(true);
        }

    }

    public void level10Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-10 clicked");
        if (GameDB.instance.getLevel(10).Equals("true"))
        {
            GameDB.instance.setCurLevel(10);
            levelScreen.gameObject.SetActive(false);
            infoLevel10.gameObject.SetActive(true);
        }

    }

    public void level11Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-11 clicked");
        if (GameDB.instance.getLevel(11).Equals("true"))
        {
            GameDB.instance.setCurLevel(11);
            levelScreen.gameObject.SetActive(false);
            infoLevel11.gameObject.SetActive(true);
        }

    }

    public void level12Func()
    {
        SoundCtrl.instance.PlayingSound("Click");
        print("Level-12 clicked");
        if (GameDB.instance.getLevel(12).Equals("true"))
        {
            GameDB.instance.setCurLevel(12);
            levelScreen.gameObject.SetActive(false);
            infoLevel12.gameObject.SetActive(true);
        }

    }

    void setLevelInfoScreenObj(string objname, bool act)
    {
        // Passing true includes inactive children. The method only logs the name of every
        // component under levelInfoScreen.
        Component[] components = levelInfoScreen.GetComponentsInChildren<Component>(true);
        foreach (Component component in components)
        {
            print("Obj name=" + component.name);
        }
    }
}
