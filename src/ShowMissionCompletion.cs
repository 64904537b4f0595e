/*
 * Shows for each level whether each of its missions is done by switching between two Image objects
 * per mission, a tick one and a cross one, so that after an update exactly one of each handled
 * pair is active. Other code reaches the component through the static instance set in Start and
 * calls setMarkMission with a level number and a completion value. Levels 1 to 6 have one mission
 * and read the value as a plain flag, levels 7 to 9 have two missions coded as 1, 2 or 3, and
 * levels 10 to 12 have three missions coded as a bit mask from 0 to 7.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShowMissionCompletion : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run; if several
    /// instances start, the last one to start is kept.
    /// </summary>
    public static ShowMissionCompletion instance;

    /// <summary>
    /// Each pair is one mission's tick image and cross image. setMarkMission activates one and
    /// deactivates the other through their gameObject, so both images of every pair must be
    /// assigned before it is called for that level.
    /// </summary>
    public Image level1MissionCompletion, level1MissionInCompletion;

    public Image level2MissionCompletion, level2MissionInCompletion;

    public Image level3MissionCompletion, level3MissionInCompletion;

    public Image level4MissionCompletion, level4MissionInCompletion;

    public Image level5MissionCompletion, level5MissionInCompletion;

    public Image level6MissionCompletion, level6MissionInCompletion;

    /// <summary>
    /// Levels 7 to 9 have two pairs: the first pair belongs to mission 1 and the _2 pair to mission
    /// 2.
    /// </summary>
    public Image level7MissionCompletion, level7MissionInCompletion;
    public Image level7Mission_2Completion, level7Mission_2InCompletion;

    public Image level8MissionCompletion, level8MissionInCompletion;
    public Image level8Mission_2Completion, level8Mission_2InCompletion;

    public Image level9MissionCompletion, level9MissionInCompletion;
    public Image level9Mission_2Completion, level9Mission_2InCompletion;

    /// <summary>
    /// Levels 10 to 12 number their pairs _1 to _3, matching the values 1, 2 and 4 that
    /// setMarkMission tests for.
    /// </summary>
    public Image level10Mission_1Completion, level10Mission_1InCompletion;
    public Image level10Mission_2Completion, level10Mission_2InCompletion;
    public Image level10Mission_3Completion, level10Mission_3InCompletion;

    public Image level11Mission_1Completion, level11Mission_1InCompletion;
    public Image level11Mission_2Completion, level11Mission_2InCompletion;
    public Image level11Mission_3Completion, level11Mission_3InCompletion;

    public Image level12Mission_1Completion, level12Mission_1InCompletion;
    public Image level12Mission_2Completion, level12Mission_2InCompletion;
    public Image level12Mission_3Completion, level12Mission_3InCompletion;

    /// <summary>
    /// Registration happens in Start rather than at load, so code that runs before this Start, such
    /// as another object's Awake, finds instance still null.
    /// </summary>
    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Updates the tick and cross images of one level from missionNumCmpltd. The value is only
    /// compared for equality and never with bit operations, so each meaningful value has its own
    /// branch. A level outside 1 to 12 matches no case and changes nothing, and a value that
    /// matches no branch leaves every mission of that level crossed.
    /// </summary>
    public void setMarkMission(int level, int missionNumCmpltd)
    {
        switch (level)
        {

            // One-mission levels: 1 shows the tick, and any other value, such as 0 or 2, shows the
            // cross.
            case 1:
                if (missionNumCmpltd == 1)
                {
                    // Both images are set on every call, so a later call can turn a tick back into
                    // a cross; the display follows the latest value, not the best one seen.
                    level1MissionCompletion.gameObject.SetActive(true);
                    level1MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level1MissionInCompletion.gameObject.SetActive(true);
                    level1MissionCompletion.gameObject.SetActive(false);

                }
                break;

            // Same rule as level 1: for example setMarkMission(2, 1) shows the level 2 tick and
            // setMarkMission(2, 0) shows the cross.
            case 2:
                if (missionNumCmpltd == 1)
                {
                    level2MissionCompletion.gameObject.SetActive(true);
                    level2MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level2MissionInCompletion.gameObject.SetActive(true);
                    level2MissionCompletion.gameObject.SetActive(false);

                }
                break;

            case 3:
                if (missionNumCmpltd == 1)
                {
                    level3MissionCompletion.gameObject.SetActive(true);
                    level3MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level3MissionInCompletion.gameObject.SetActive(true);
                    level3MissionCompletion.gameObject.SetActive(false);

                }
                break;

            // Values above 1 do not count as done: setMarkMission(4, 3) shows the cross.
            case 4:
                if (missionNumCmpltd == 1)
                {
                    level4MissionCompletion.gameObject.SetActive(true);
                    level4MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level4MissionInCompletion.gameObject.SetActive(true);
                    level4MissionCompletion.gameObject.SetActive(false);

                }
                break;

            // Negative values also fall to the else branch and show the cross.
            case 5:
                if (missionNumCmpltd == 1)
                {
                    level5MissionCompletion.gameObject.SetActive(true);
                    level5MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level5MissionInCompletion.gameObject.SetActive(true);
                    level5MissionCompletion.gameObject.SetActive(false);

                }
                break;

            // Level 6 is the last one-mission level; from level 7 on, a level has more than one
            // tick and cross pair.
            case 6:
                if (missionNumCmpltd == 1)
                {
                    level6MissionCompletion.gameObject.SetActive(true);
                    level6MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level6MissionInCompletion.gameObject.SetActive(true);
                    level6MissionCompletion.gameObject.SetActive(false);

                }
                break;

            case 7:
                // Level 7 tests 1 and 2 for the single missions and 3 for both missions together.
                // The single tests set the tick or the cross of their mission; the test for 3 then
                // only adds ticks, so each mission shows a tick exactly when its bit is set.
                if(missionNumCmpltd == 1)
                {
                    level7MissionCompletion.gameObject.SetActive(true);
                    level7MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level7MissionInCompletion.gameObject.SetActive(true);
                    level7MissionCompletion.gameObject.SetActive(false);

                }

               // Trace for value 2: the first test fails and crosses mission 1, this test ticks
               // mission 2, and the test for 3 fails, giving cross then tick.
               if(missionNumCmpltd == 2)
                {
                    level7Mission_2Completion.gameObject.SetActive(true);
                    level7Mission_2InCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level7Mission_2InCompletion.gameObject.SetActive(true);
                    level7Mission_2Completion.gameObject.SetActive(false);

                }

               // For value 3 both earlier tests fail and cross both missions, so this branch must
               // come after them; placed before them, its ticks would be overwritten by crosses.
               if(missionNumCmpltd == 3)
                {
                    level7MissionCompletion.gameObject.SetActive(true);
                    level7MissionInCompletion.gameObject.SetActive(false);

                    level7Mission_2Completion.gameObject.SetActive(true);
                    level7Mission_2InCompletion.gameObject.SetActive(false);
                    
                }
                break;

            // Level 8 uses the same coding as level 7: 1 for mission 1 alone, 2 for mission 2
            // alone, 3 for both, and anything else for neither.
            case 8:

                if (missionNumCmpltd == 1)
                {
                    level8MissionCompletion.gameObject.SetActive(true);
                    level8MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level8MissionInCompletion.gameObject.SetActive(true);
                    level8MissionCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 2)
                {
                    level8Mission_2Completion.gameObject.SetActive(true);
                    level8Mission_2InCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level8Mission_2InCompletion.gameObject.SetActive(true);
                    level8Mission_2Completion.gameObject.SetActive(false);

                }

                // Trace for value 3: both single tests fail and set two crosses, and this branch
                // then swaps both to ticks.
                if (missionNumCmpltd == 3)
                {
                    level8MissionCompletion.gameObject.SetActive(true);
                    level8MissionInCompletion.gameObject.SetActive(false);

                    level8Mission_2Completion.gameObject.SetActive(true);
                    level8Mission_2InCompletion.gameObject.SetActive(false);

                }
                break;

            // Level 9 repeats the two-mission coding; a value such as 4 matches none of the three
            // tests and leaves both missions crossed.
            case 9:

                if (missionNumCmpltd == 1)
                {
                    level9MissionCompletion.gameObject.SetActive(true);
                    level9MissionInCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level9MissionInCompletion.gameObject.SetActive(true);
                    level9MissionCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 2)
                {
                    level9Mission_2Completion.gameObject.SetActive(true);
                    level9Mission_2InCompletion.gameObject.SetActive(false);

                }
                else
                {
                    level9Mission_2InCompletion.gameObject.SetActive(true);
                    level9Mission_2Completion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 3)
                {
                    level9MissionCompletion.gameObject.SetActive(true);
                    level9MissionInCompletion.gameObject.SetActive(false);

                    level9Mission_2Completion.gameObject.SetActive(true);
                    level9Mission_2InCompletion.gameObject.SetActive(false);

                }
                break;

            // Level 10 reads the value as a bit mask: 1 for mission 1, 2 for mission 2 and 4 for
            // mission 3, summed for combinations, so 0 to 7 cover every set of finished missions.
            case 10:
                
                // Each of the three single tests, for 1, 2 and 4, ticks its mission only on that
                // exact value, so a combined value such as 5 first crosses all three missions.
                if(missionNumCmpltd == 1)
                {
                    level10Mission_1Completion.gameObject.SetActive(true);
                    level10Mission_1InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level10Mission_1InCompletion.gameObject.SetActive(true);
                    level10Mission_1Completion.gameObject.SetActive(false);
                }


                if (missionNumCmpltd == 2)
                {
                    level10Mission_2Completion.gameObject.SetActive(true);
                    level10Mission_2InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level10Mission_2InCompletion.gameObject.SetActive(true);
                    level10Mission_2Completion.gameObject.SetActive(false);
                }

                // Mission 3 is tested against 4, not 3, because 3 is the sum that means missions 1
                // and 2.
                if (missionNumCmpltd == 4)
                {
                    level10Mission_3Completion.gameObject.SetActive(true);
                    level10Mission_3InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level10Mission_3InCompletion.gameObject.SetActive(true);
                    level10Mission_3Completion.gameObject.SetActive(false);
                }

                // Trace for value 3: the single tests cross missions 1, 2 and 3, then this branch
                // ticks 1 and 2, leaving mission 3 crossed.
                if(missionNumCmpltd == 3)
                {
                    level10Mission_1Completion.gameObject.SetActive(true);
                    level10Mission_1InCompletion.gameObject.SetActive(false);

                    level10Mission_2Completion.gameObject.SetActive(true);
                    level10Mission_2InCompletion.gameObject.SetActive(false);
                    
                }

                // Value 5 is 1 + 4: missions 1 and 3 get ticks and mission 2 keeps the cross set
                // above.
                if (missionNumCmpltd == 5)
                {
                    level10Mission_1Completion.gameObject.SetActive(true);
                    level10Mission_1InCompletion.gameObject.SetActive(false);

                    level10Mission_3Completion.gameObject.SetActive(true);
                    level10Mission_3InCompletion.gameObject.SetActive(false);

                }

                // Value 6 is 2 + 4: missions 2 and 3 get ticks, and mission 1 keeps its cross.
                if (missionNumCmpltd == 6)
                {
                    level10Mission_2Completion.gameObject.SetActive(true);
                    level10Mission_2InCompletion.gameObject.SetActive(false);

                    level10Mission_3Completion.gameObject.SetActive(true);
                    level10Mission_3InCompletion.gameObject.SetActive(false);

                }

                // The pair and triple tests only add ticks to what the single tests set.
                if (missionNumCmpltd == 7)
                {
                    // Value 7 has all three parts set, so every mission ends with a tick.
                    level10Mission_1Completion.gameObject.SetActive(true);
                    level10Mission_1InCompletion.gameObject.SetActive(false);

                    level10Mission_2Completion.gameObject.SetActive(true);
                    level10Mission_2InCompletion.gameObject.SetActive(false);

                    level10Mission_3Completion.gameObject.SetActive(true);
                    level10Mission_3InCompletion.gameObject.SetActive(false);

                }
                
                break;
                

            // Level 11 uses the same bit mask as level 10; for example setMarkMission(11, 6) ends
            // with mission 1 crossed and missions 2 and 3 ticked.
            case 11:
                if (missionNumCmpltd == 1)
                {
                    level11Mission_1Completion.gameObject.SetActive(true);
                    level11Mission_1InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level11Mission_1InCompletion.gameObject.SetActive(true);
                    level11Mission_1Completion.gameObject.SetActive(false);
                }


                if (missionNumCmpltd == 2)
                {
                    level11Mission_2Completion.gameObject.SetActive(true);
                    level11Mission_2InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level11Mission_2InCompletion.gameObject.SetActive(true);
                    level11Mission_2Completion.gameObject.SetActive(false);
                }

                // As on level 10, the pair and triple tests below must stay after these three
                // single tests, which cross every mission that a combined value does not match
                // exactly.
                if (missionNumCmpltd == 4)
                {
                    level11Mission_3Completion.gameObject.SetActive(true);
                    level11Mission_3InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level11Mission_3InCompletion.gameObject.SetActive(true);
                    level11Mission_3Completion.gameObject.SetActive(false);
                }

                if (missionNumCmpltd == 3)
                {
                    level11Mission_1Completion.gameObject.SetActive(true);
                    level11Mission_1InCompletion.gameObject.SetActive(false);

                    level11Mission_2Completion.gameObject.SetActive(true);
                    level11Mission_2InCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 5)
                {
                    level11Mission_1Completion.gameObject.SetActive(true);
                    level11Mission_1InCompletion.gameObject.SetActive(false);

                    level11Mission_3Completion.gameObject.SetActive(true);
                    level11Mission_3InCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 6)
                {
                    level11Mission_2Completion.gameObject.SetActive(true);
                    level11Mission_2InCompletion.gameObject.SetActive(false);

                    level11Mission_3Completion.gameObject.SetActive(true);
                    level11Mission_3InCompletion.gameObject.SetActive(false);

                }

                // Values above 7, such as 8, match no test here and leave all three missions
                // crossed.
                if (missionNumCmpltd == 7)
                {
                    level11Mission_1Completion.gameObject.SetActive(true);
                    level11Mission_1InCompletion.gameObject.SetActive(false);

                    level11Mission_2Completion.gameObject.SetActive(true);
                    level11Mission_2InCompletion.gameObject.SetActive(false);

                    level11Mission_3Completion.gameObject.SetActive(true);
                    level11Mission_3InCompletion.gameObject.SetActive(false);

                }
                break;

            // Level 12 uses the same bit mask again; setMarkMission(12, 4) ticks only mission 3,
            // while setMarkMission(12, 0) crosses all three.
            case 12:
                if (missionNumCmpltd == 1)
                {
                    level12Mission_1Completion.gameObject.SetActive(true);
                    level12Mission_1InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level12Mission_1InCompletion.gameObject.SetActive(true);
                    level12Mission_1Completion.gameObject.SetActive(false);
                }


                if (missionNumCmpltd == 2)
                {
                    level12Mission_2Completion.gameObject.SetActive(true);
                    level12Mission_2InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level12Mission_2InCompletion.gameObject.SetActive(true);
                    level12Mission_2Completion.gameObject.SetActive(false);
                }

                if (missionNumCmpltd == 4)
                {
                    level12Mission_3Completion.gameObject.SetActive(true);
                    level12Mission_3InCompletion.gameObject.SetActive(false);
                }
                else
                {
                    level12Mission_3InCompletion.gameObject.SetActive(true);
                    level12Mission_3Completion.gameObject.SetActive(false);
                }

                // The combination tests compare against different values, so at most one of them
                // runs per call.
                if (missionNumCmpltd == 3)
                {
                    level12Mission_1Completion.gameObject.SetActive(true);
                    level12Mission_1InCompletion.gameObject.SetActive(false);

                    level12Mission_2Completion.gameObject.SetActive(true);
                    level12Mission_2InCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 5)
                {
                    level12Mission_1Completion.gameObject.SetActive(true);
                    level12Mission_1InCompletion.gameObject.SetActive(false);

                    level12Mission_3Completion.gameObject.SetActive(true);
                    level12Mission_3InCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 6)
                {
                    level12Mission_2Completion.gameObject.SetActive(true);
                    level12Mission_2InCompletion.gameObject.SetActive(false);

                    level12Mission_3Completion.gameObject.SetActive(true);
                    level12Mission_3InCompletion.gameObject.SetActive(false);

                }

                if (missionNumCmpltd == 7)
                {
                    level12Mission_1Completion.gameObject.SetActive(true);
                    level12Mission_1InCompletion.gameObject.SetActive(false);

                    level12Mission_2Completion.gameObject.SetActive(true);
                    level12Mission_2InCompletion.gameObject.SetActive(false);

                    level12Mission_3Completion.gameObject.SetActive(true);
                    level12Mission_3InCompletion.gameObject.SetActive(false);

                }
                break;

                
        }

        

    }

}
