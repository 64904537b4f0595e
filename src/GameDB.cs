/*
 * Keeps a game's saved progress for twelve levels in Unity PlayerPrefs and seeds the defaults the
 * first time it runs. Start publishes the component through a static field and, if the key
 * "Level1" has never been written, writes the unlock flags, the current level, the mission flags
 * and targets, and the star and best-time counters. Every other member is a getter or setter that
 * turns a level number (1 to 12) and, where present, a mission index (0 to 2) into a fixed key
 * string. All state lives in PlayerPrefs, not in fields, so any script calling these methods reads
 * and writes the same stored values across sessions.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Holds no per-level data in memory. Each call goes straight to PlayerPrefs, so a value written by
/// one method is seen at once by any matching getter, including through another reference to the
/// component.
/// </summary>
public  class GameDB : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run. Scripts that read
    /// GameDB.instance earlier in the same frame find nothing there.
    /// </summary>
    public static GameDB instance;

    /// <summary>
    /// Publishes the instance first, then seeds defaults only on a first run, so values saved in
    /// earlier sessions are never overwritten here.
    /// </summary>
    void Start() {
        instance = this;


        // PlayerPrefs.GetString returns an empty string for a key that was never set, so this
        // branch runs only while "Level1" is missing. Level 1 is written as "true" inside the
        // block, so later launches skip the whole seeding.
        if (PlayerPrefs.GetString("Level1").Equals(String.Empty))
        {
            // Mute and the ad timer both start at 0. A getter on either key would return 0 even
            // without these writes, since GetInt also defaults to 0.
            setMute(0);
            setAdtime(0);

            // Unlock flags are stored as the strings "true" and "false", not as ints. Only level 1
            // starts unlocked, and levels 2 to 12 are locked by the loop below.
            setLevel(1, "true");
            // The bound 12 matches the twelve cases in setLevel. A level above 12 would fall
            // through that switch and store nothing.
            for (int level = 2; level <= 12; level++)
                setLevel(level, "false");

            // Without this write, getCurLevel would return 0 on a fresh install, which matches
            // none of the level cases in this class.
            setCurLevel(1);

            // Levels 1 to 6 each get one mission (index 0) whose target rises by 200 per level.
            // For example, level 4 gets 300 + 200 × 3 = 900.
            setMissionSts(1, 0, "false");
            setMissionTargetScore(1, 0, 300);

            setMissionSts(2, 0, "false");
            setMissionTargetScore(2, 0, 500);

            setMissionSts(3, 0, "false");
            setMissionTargetScore(3, 0, 700);

            setMissionSts(4, 0, "false");
            setMissionTargetScore(4, 0, 900);

            setMissionSts(5, 0, "false");
            setMissionTargetScore(5, 0, 1100);

            setMissionSts(6, 0, "false");
            setMissionTargetScore(6, 0, 1300);

            // Levels 7 to 9 add a second mission (index 1) with a target of 5. The first mission
            // continues the +200 steps: 1500, 1700, 1900.
            setMissionSts(7, 0, "false");
            setMissionSts(7, 1, "false");
            setMissionTargetScore(7, 0, 1500);
            setMissionTargetScore(7, 1, 5);

            setMissionSts(8, 0, "false");
            setMissionSts(8, 1, "false");
            setMissionTargetScore(8, 0, 1700);
            setMissionTargetScore(8, 1, 5);

            setMissionSts(9, 0, "false");
            setMissionSts(9, 1, "false");
            setMissionTargetScore(9, 0, 1900);
            setMissionTargetScore(9, 1, 5);

            // Levels 10 to 12 use all three mission slots, index 0 to 2, which is the most that
            // setMissionSts and setMissionTargetScore can store. Index 0 keeps the +200 series
            // (2100, 2300, 2500), and indexes 1 and 2 take the small fixed targets listed here.
            setMissionSts(10, 0, "false");
            setMissionSts(10, 1, "false");
            setMissionSts(10, 2, "false");
            setMissionTargetScore(10, 0, 2100);
            setMissionTargetScore(10, 1, 8);
            setMissionTargetScore(10, 2, 10);

            setMissionSts(11, 0, "false");
            setMissionSts(11, 1, "false");
            setMissionSts(11, 2, "false");
            setMissionTargetScore(11, 0, 2300);
            setMissionTargetScore(11, 1, 10);
            setMissionTargetScore(11, 2, 12);

            setMissionSts(12, 0, "false");
            setMissionSts(12, 1, "false");
            setMissionSts(12, 2, "false");
            setMissionTargetScore(12, 0, 2500);
            setMissionTargetScore(12, 1, 15);
            setMissionTargetScore(12, 2, 9);

            // Stars for all twelve levels start at 0. The loop bound has to match the twelve cases
            // in setStars.
            for(int level=1; level<=12; level++)
                setStars(level, 0);

            // Best times are seeded as 0, so a getter cannot tell a reset level from one that was
            // never written.
            for (int level = 1; level <= 12; level++)
                setBestTime(level, 0);

        }
        
    }


    /// <summary>
    /// An int under the single key "CurLevel". Start seeds it as 1 on the first run.
    /// </summary>
    public void setCurLevel(int val) { PlayerPrefs.SetInt("CurLevel", val); }
    public int getCurLevel() { return PlayerPrefs.GetInt("CurLevel"); }

    /// <summary>
    /// Maps level 1 to 12 onto the key "Level" plus the number. Any other level matches no case and
    /// nothing is written. Callers store "true" or "false", as Start does.
    /// </summary>
    public void setLevel(int level, string val) {
        switch (level) {
            case 1: PlayerPrefs.SetString("Level1", val); break;
            case 2: PlayerPrefs.SetString("Level2", val); break;
            case 3: PlayerPrefs.SetString("Level3", val); break;
            case 4: PlayerPrefs.SetString("Level4", val); break;
            case 5: PlayerPrefs.SetString("Level5", val); break;
            case 6: PlayerPrefs.SetString("Level6", val); break;
            case 7: PlayerPrefs.SetString("Level7", val); break;
            case 8: PlayerPrefs.SetString("Level8", val); break;
            case 9: PlayerPrefs.SetString("Level9", val); break;
            case 10: PlayerPrefs.SetString("Level10", val); break;
            case 11: PlayerPrefs.SetString("Level11", val); break;
            case 12: PlayerPrefs.SetString("Level12", val); break;
        }
    }

    /// <summary>
    /// Returns the stored unlock string for levels 1 to 12, or an empty string when the level is
    /// out of range or its key was never written. Callers comparing against "true" treat both of
    /// those as locked.
    /// </summary>
    public string getLevel(int level) {
        // Starts as empty so that an out-of-range level returns an empty string rather than null.
        string res = string.Empty;

        switch (level) {
            case 1: res = PlayerPrefs.GetString("Level1"); break;
            case 2: res = PlayerPrefs.GetString("Level2"); break;
            case 3: res = PlayerPrefs.GetString("Level3"); break;
            case 4: res = PlayerPrefs.GetString("Level4"); break;
            case 5: res = PlayerPrefs.GetString("Level5"); break;
            case 6: res = PlayerPrefs.GetString("Level6"); break;
            case 7: res = PlayerPrefs.GetString("Level7"); break;
            case 8: res = PlayerPrefs.GetString("Level8"); break;
            case 9: res = PlayerPrefs.GetString("Level9"); break;
            case 10: res = PlayerPrefs.GetString("Level10"); break;
            case 11: res = PlayerPrefs.GetString("Level11"); break;
            case 12: res = PlayerPrefs.GetString("Level12"); break;
        }
        return res;

    }



    /// <summary>
    /// A single global key, not keyed per level. Start never seeds it, so getScore returns 0 until
    /// something calls setScore.
    /// </summary>
    public void setScore(int val) { PlayerPrefs.SetInt("Score", val); }
    public int getScore() { return PlayerPrefs.GetInt("Score"); }

    /// <summary>
    /// Stored as an int. Start seeds 0 on the first run, and no other value is given meaning in
    /// this class.
    /// </summary>
    public void setMute(int val) { PlayerPrefs.SetInt("Mute", val); }
    public int getMute() { return PlayerPrefs.GetInt("Mute"); }

    /// <summary>
    /// The key is "Level" + level + "M" + m, for example level 10 with m 2 gives "Level10M2". An m
    /// outside 0 to 2, or a level outside 1 to 12, writes nothing. The value is the same
    /// "true"/"false" string form used for unlock flags.
    /// </summary>
    public void setMissionSts(int level, int m, string val) {
        switch (level) {
            case 1:
                if (m == 0) PlayerPrefs.SetString("Level1M0", val);
                if (m == 1) PlayerPrefs.SetString("Level1M1", val);
                if (m == 2) PlayerPrefs.SetString("Level1M2", val);
                break;
            case 2:
                if (m == 0) PlayerPrefs.SetString("Level2M0", val);
                if (m == 1) PlayerPrefs.SetString("Level2M1", val);
                if (m == 2) PlayerPrefs.SetString("Level2M2", val);
                break;
            case 3:
                if (m == 0) PlayerPrefs.SetString("Level3M0", val);
                if (m == 1) PlayerPrefs.SetString("Level3M1", val);
                if (m == 2) PlayerPrefs.SetString("Level3M2", val);
                break;
            case 4:
                if (m == 0) PlayerPrefs.SetString("Level4M0", val);
                if (m == 1) PlayerPrefs.SetString("Level4M1", val);
                if (m == 2) PlayerPrefs.SetString("Level4M2", val);
                break;
            case 5:
                if (m == 0) PlayerPrefs.SetString("Level5M0", val);
                if (m == 1) PlayerPrefs.SetString("Level5M1", val);
                if (m == 2) PlayerPrefs.SetString("Level5M2", val);
                break;
            case 6:
                if (m == 0) PlayerPrefs.SetString("Level6M0", val);
                if (m == 1) PlayerPrefs.SetString("Level6M1", val);
                if (m == 2) PlayerPrefs.SetString("Level6M2", val);
                break;
            case 7:
                if (m == 0) PlayerPrefs.SetString("Level7M0", val);
                if (m == 1) PlayerPrefs.SetString("Level7M1", val);
                if (m == 2) PlayerPrefs.SetString("Level7M2", val);
                break;
            case 8:
                if (m == 0) PlayerPrefs.SetString("Level8M0", val);
                if (m == 1) PlayerPrefs.SetString("Level8M1", val);
                if (m == 2) PlayerPrefs.SetString("Level8M2", val);
                break;
            case 9:
                if (m == 0) PlayerPrefs.SetString("Level9M0", val);
                if (m == 1) PlayerPrefs.SetString("Level9M1", val);
                if (m == 2) PlayerPrefs.SetString("Level9M2", val);
                break;
            case 10:
                if (m == 0) PlayerPrefs.SetString("Level10M0", val);
                if (m == 1) PlayerPrefs.SetString("Level10M1", val);
                if (m == 2) PlayerPrefs.SetString("Level10M2", val);
                break;
            case 11:
                if (m == 0) PlayerPrefs.SetString("Level11M0", val);
                if (m == 1) PlayerPrefs.SetString("Level11M1", val);
                if (m == 2) PlayerPrefs.SetString("Level11M2", val);
                break;
            case 12:
                if (m == 0) PlayerPrefs.SetString("Level12M0", val);
                if (m == 1) PlayerPrefs.SetString("Level12M1", val);
                if (m == 2) PlayerPrefs.SetString("Level12M2", val);
                break;
        }
       
    }
    /// <summary>
    /// Reads the key built the same way as in setMissionSts. It returns an empty string for unknown
    /// level/m pairs or unwritten keys, such as index 1 on levels 1 to 6, which Start never seeds.
    /// </summary>
    public string getMissionSts(int level, int m) {
        // Stays empty unless exactly one of the m checks below matches. Those checks are
        // independent ifs, but at most one can be true for a given m.
        string res = string.Empty;

        switch (level) {
            case 1:
                if (m == 0) res = PlayerPrefs.GetString("Level1M0");
                if (m == 1) res = PlayerPrefs.GetString("Level1M1");
                if (m == 2) res = PlayerPrefs.GetString("Level1M2");
                break;
            case 2:
                if (m == 0) res = PlayerPrefs.GetString("Level2M0");
                if (m == 1) res = PlayerPrefs.GetString("Level2M1");
                if (m == 2) res = PlayerPrefs.GetString("Level2M2");
                break;
            case 3:
                if (m == 0) res = PlayerPrefs.GetString("Level3M0");
                if (m == 1) res = PlayerPrefs.GetString("Level3M1");
                if (m == 2) res = PlayerPrefs.GetString("Level3M2");
                break;
            case 4:
                if (m == 0) res = PlayerPrefs.GetString("Level4M0");
                if (m == 1) res = PlayerPrefs.GetString("Level4M1");
                if (m == 2) res = PlayerPrefs.GetString("Level4M2");
                break;
            case 5:
                if (m == 0) res = PlayerPrefs.GetString("Level5M0");
                if (m == 1) res = PlayerPrefs.GetString("Level5M1");
                if (m == 2) res = PlayerPrefs.GetString("Level5M2");
                break;
            case 6:
                if (m == 0) res = PlayerPrefs.GetString("Level6M0");
                if (m == 1) res = PlayerPrefs.GetString("Level6M1");
                if (m == 2) res = PlayerPrefs.GetString("Level6M2");
                break;
            case 7:
                if (m == 0) res = PlayerPrefs.GetString("Level7M0");
                if (m == 1) res = PlayerPrefs.GetString("Level7M1");
                if (m == 2) res = PlayerPrefs.GetString("Level7M2");
                break;
            case 8:
                if (m == 0) res = PlayerPrefs.GetString("Level8M0");
                if (m == 1) res = PlayerPrefs.GetString("Level8M1");
                if (m == 2) res = PlayerPrefs.GetString("Level8M2");
                break;
            case 9:
                if (m == 0) res = PlayerPrefs.GetString("Level9M0");
                if (m == 1) res = PlayerPrefs.GetString("Level9M1");
                if (m == 2) res = PlayerPrefs.GetString("Level9M2");
                break;
            case 10:
                if (m == 0) res = PlayerPrefs.GetString("Level10M0");
                if (m == 1) res = PlayerPrefs.GetString("Level10M1");
                if (m == 2) res = PlayerPrefs.GetString("Level10M2");
                break;
            case 11:
                if (m == 0) res = PlayerPrefs.GetString("Level11M0");
                if (m == 1) res = PlayerPrefs.GetString("Level11M1");
                if (m == 2) res = PlayerPrefs.GetString("Level11M2");
                break;
            case 12:
                if (m == 0) res = PlayerPrefs.GetString("Level12M0");
                if (m == 1) res = PlayerPrefs.GetString("Level12M1");
                if (m == 2) res = PlayerPrefs.GetString("Level12M2");
                break;
        }
        return res;
    }





    /// <summary>
    /// The key is "Level" + level + "T" + m and holds an int. For example, setMissionTargetScore(8,
    /// 0, 1700) writes "Level8T0". Slots outside level 1 to 12 or m 0 to 2 are ignored.
    /// </summary>
    public void setMissionTargetScore(int level, int m, int val) {
        switch (level) {
            case 1:
                if (m == 0) PlayerPrefs.SetInt("Level1T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level1T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level1T2", val);
                break;
            case 2:
                if (m == 0) PlayerPrefs.SetInt("Level2T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level2T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level2T2", val);
                break;
            case 3:
                if (m == 0) PlayerPrefs.SetInt("Level3T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level3T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level3T2", val);
                break;
            case 4:
                if (m == 0) PlayerPrefs.SetInt("Level4T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level4T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level4T2", val);
                break;
            case 5:
                if (m == 0) PlayerPrefs.SetInt("Level5T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level5T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level5T2", val);
                break;
            case 6:
                if (m == 0) PlayerPrefs.SetInt("Level6T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level6T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level6T2", val);
                break;
            case 7:
                if (m == 0) PlayerPrefs.SetInt("Level7T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level7T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level7T2", val);
                break;
            case 8:
                if (m == 0) PlayerPrefs.SetInt("Level8T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level8T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level8T2", val);
                break;
            case 9:
                if (m == 0) PlayerPrefs.SetInt("Level9T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level9T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level9T2", val);
                break;
            case 10:
                if (m == 0) PlayerPrefs.SetInt("Level10T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level10T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level10T2", val);
                break;
            case 11:
                if (m == 0) PlayerPrefs.SetInt("Level11T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level11T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level11T2", val);
                break;
            case 12:
                if (m == 0) PlayerPrefs.SetInt("Level12T0", val);
                if (m == 1) PlayerPrefs.SetInt("Level12T1", val);
                if (m == 2) PlayerPrefs.SetInt("Level12T2", val);
                break;
        }
    }
    /// <summary>
    /// Returns the stored target, or 0 when the level or index is out of range or the slot was
    /// never seeded. Level 3 index 1 therefore reads 0, because Start gives level 3 only a target
    /// for index 0.
    /// </summary>
    public int getMissionTargetScore(int level, int m) {
        int res = 0;

        switch (level) {
            case 1:
                if (m == 0) res = PlayerPrefs.GetInt("Level1T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level1T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level1T2");
                break;
            case 2:
                if (m == 0) res = PlayerPrefs.GetInt("Level2T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level2T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level2T2");
                break;
            case 3:
                if (m == 0) res = PlayerPrefs.GetInt("Level3T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level3T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level3T2");
                break;
            case 4:
                if (m == 0) res = PlayerPrefs.GetInt("Level4T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level4T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level4T2");
                break;
            case 5:
                if (m == 0) res = PlayerPrefs.GetInt("Level5T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level5T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level5T2");
                break;
            case 6:
                if (m == 0) res = PlayerPrefs.GetInt("Level6T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level6T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level6T2");
                break;
            case 7:
                if (m == 0) res = PlayerPrefs.GetInt("Level7T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level7T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level7T2");
                break;
            case 8:
                if (m == 0) res = PlayerPrefs.GetInt("Level8T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level8T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level8T2");
                break;
            case 9:
                if (m == 0) res = PlayerPrefs.GetInt("Level9T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level9T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level9T2");
                break;
            case 10:
                if (m == 0) res = PlayerPrefs.GetInt("Level10T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level10T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level10T2");
                break;
            case 11:
                if (m == 0) res = PlayerPrefs.GetInt("Level11T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level11T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level11T2");
                break;
            case 12:
                if (m == 0) res = PlayerPrefs.GetInt("Level12T0");
                if (m == 1) res = PlayerPrefs.GetInt("Level12T1");
                if (m == 2) res = PlayerPrefs.GetInt("Level12T2");
                break;
        }

        return res;
    }

    
    /// <summary>
    /// Stores a star count under "Level" + level + "Stars". The value is not checked against any
    /// range here, so the caller decides what counts are valid.
    /// </summary>
    public void setStars(int level, int val) {
        switch (level) {
            case 1: PlayerPrefs.SetInt("Level1Stars", val); break;
            case 2: PlayerPrefs.SetInt("Level2Stars", val); break;
            case 3: PlayerPrefs.SetInt("Level3Stars", val); break;
            case 4: PlayerPrefs.SetInt("Level4Stars", val); break;
            case 5: PlayerPrefs.SetInt("Level5Stars", val); break;
            case 6: PlayerPrefs.SetInt("Level6Stars", val); break;
            case 7: PlayerPrefs.SetInt("Level7Stars", val); break;
            case 8: PlayerPrefs.SetInt("Level8Stars", val); break;
            case 9: PlayerPrefs.SetInt("Level9Stars", val); break;
            case 10: PlayerPrefs.SetInt("Level10Stars", val); break;
            case 11: PlayerPrefs.SetInt("Level11Stars", val); break;
            case 12: PlayerPrefs.SetInt("Level12Stars", val); break;
        }

    }

    /// <summary>
    /// Returns 0 for levels outside 1 to 12 and for keys never written, which is the same value
    /// Start seeds.
    /// </summary>
    public int getStars(int level) {
        int res = 0;

        switch (level) {
            case 1: res = PlayerPrefs.GetInt("Level1Stars"); break;
            case 2: res = PlayerPrefs.GetInt("Level2Stars"); break;
            case 3: res = PlayerPrefs.GetInt("Level3Stars"); break;
            case 4: res = PlayerPrefs.GetInt("Level4Stars"); break;
            case 5: res = PlayerPrefs.GetInt("Level5Stars"); break;
            case 6: res = PlayerPrefs.GetInt("Level6Stars"); break;
            case 7: res = PlayerPrefs.GetInt("Level7Stars"); break;
            case 8: res = PlayerPrefs.GetInt("Level8Stars"); break;
            case 9: res = PlayerPrefs.GetInt("Level9Stars"); break;
            case 10: res = PlayerPrefs.GetInt("Level10Stars"); break;
            case 11: res = PlayerPrefs.GetInt("Level11Stars"); break;
            case 12: res = PlayerPrefs.GetInt("Level12Stars"); break;
        }

        return res;
    }

    
    
    /// <summary>
    /// Stores an int under "Level" + level + "Best". This method does no comparison with the old
    /// value, so whatever is passed replaces it even if it is worse.
    /// </summary>
    public void setBestTime(int level, int val) {
        switch (level) {
            case 1: PlayerPrefs.SetInt("Level1Best", val); break;
            case 2: PlayerPrefs.SetInt("Level2Best", val); break;
            case 3: PlayerPrefs.SetInt("Level3Best", val); break;
            case 4: PlayerPrefs.SetInt("Level4Best", val); break;
            case 5: PlayerPrefs.SetInt("Level5Best", val); break;
            case 6: PlayerPrefs.SetInt("Level6Best", val); break;
            case 7: PlayerPrefs.SetInt("Level7Best", val); break;
            case 8: PlayerPrefs.SetInt("Level8Best", val); break;
            case 9: PlayerPrefs.SetInt("Level9Best", val); break;
            case 10: PlayerPrefs.SetInt("Level10Best", val); break;
            case 11: PlayerPrefs.SetInt("Level11Best", val); break;
            case 12: PlayerPrefs.SetInt("Level12Best", val); break;
        }

    }

    /// <summary>
    /// Returns 0 for an unknown level or an unwritten key, the same as the seeded default, so a
    /// caller cannot use 0 to tell "no time yet" apart from a stored 0.
    /// </summary>
    public int getBestTime(int level) {
        int res = 0;

        switch (level) {
            case 1: res = PlayerPrefs.GetInt("Level1Best"); break;
            case 2: res = PlayerPrefs.GetInt("Level2Best"); break;
            case 3: res = PlayerPrefs.GetInt("Level3Best"); break;
            case 4: res = PlayerPrefs.GetInt("Level4Best"); break;
            case 5: res = PlayerPrefs.GetInt("Level5Best"); break;
            case 6: res = PlayerPrefs.GetInt("Level6Best"); break;
            case 7: res = PlayerPrefs.GetInt("Level7Best"); break;
            case 8: res = PlayerPrefs.GetInt("Level8Best"); break;
            case 9: res = PlayerPrefs.GetInt("Level9Best"); break;
            case 10: res = PlayerPrefs.GetInt("Level10Best"); break;
            case 11: res = PlayerPrefs.GetInt("Level11Best"); break;
            case 12: res = PlayerPrefs.GetInt("Level12Best"); break;
        }

        return res;
    }


    /// <summary>
    /// Keys here use a separate "lvl" + level + "_Mission" + n scheme, not the "Level…M…" keys.
    /// Levels 1 to 6 write one key, 7 to 9 write two, and 10 to 12 write three, each receiving the
    /// same value. Start never seeds these keys.
    /// </summary>
    public void setMarkMissions(int level, int missionNumCmpltd) {
        switch (level) {
            case 1: PlayerPrefs.SetInt("lvl1_Mission1", missionNumCmpltd); break;
            case 2: PlayerPrefs.SetInt("lvl2_Mission1", missionNumCmpltd); break;
            case 3: PlayerPrefs.SetInt("lvl3_Mission1", missionNumCmpltd); break;
            case 4: PlayerPrefs.SetInt("lvl4_Mission1", missionNumCmpltd); break;
            case 5: PlayerPrefs.SetInt("lvl5_Mission1", missionNumCmpltd); break;
            case 6: PlayerPrefs.SetInt("lvl6_Mission1", missionNumCmpltd); break;
            // Levels 7 to 9 fall into two keys in one case. Both get the same value, so they
            // always stay equal when written only through this method.
            case 7: PlayerPrefs.SetInt("lvl7_Mission1", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl7_Mission2", missionNumCmpltd); break;

            case 8: PlayerPrefs.SetInt("lvl8_Mission1", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl8_Mission2", missionNumCmpltd); break;
            case 9: PlayerPrefs.SetInt("lvl9_Mission1", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl9_Mission2", missionNumCmpltd); break;

            // Levels 10 to 12 copy the value into three keys, matching their three mission slots
            // in the other key scheme.
            case 10: PlayerPrefs.SetInt("lvl10_Mission1", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl10_Mission2", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl10_Mission3", missionNumCmpltd); break;

            case 11: PlayerPrefs.SetInt("lvl11_Mission1", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl11_Mission2", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl11_Mission3", missionNumCmpltd); break;
            case 12: PlayerPrefs.SetInt("lvl12_Mission1", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl12_Mission2", missionNumCmpltd);
                PlayerPrefs.SetInt("lvl12_Mission3", missionNumCmpltd); break;
        }
    }
    /// <summary>
    /// Returns 0 for levels outside 1 to 12 or when nothing was stored. For one-key levels the
    /// result is that key's value.
    /// </summary>
    public int getMarkMissions(int level) {
        int res = 0;

        switch (level) {
            case 1: res = PlayerPrefs.GetInt("lvl1_Mission1"); break;
            case 2: res = PlayerPrefs.GetInt("lvl2_Mission1"); break;
            case 3: res = PlayerPrefs.GetInt("lvl3_Mission1"); break;
            case 4: res = PlayerPrefs.GetInt("lvl4_Mission1"); break;
            case 5: res = PlayerPrefs.GetInt("lvl5_Mission1"); break;
            case 6: res = PlayerPrefs.GetInt("lvl6_Mission1"); break;
            // Both reads assign to res in turn, so the returned value is the one stored under the
            // last key read in each case. Because setMarkMissions writes the same number to every
            // key of a level, that equals the value last passed to the setter.
            case 7: res = PlayerPrefs.GetInt("lvl7_Mission1");
                res = PlayerPrefs.GetInt("lvl7_Mission2"); break;

            case 8: res = PlayerPrefs.GetInt("lvl8_Mission1");
                res = PlayerPrefs.GetInt("lvl8_Mission2"); break;

            case 9: res = PlayerPrefs.GetInt("lvl9_Mission1");
                res = PlayerPrefs.GetInt("lvl9_Mission2"); break;

            case 10: res = PlayerPrefs.GetInt("lvl10_Mission1");
                res = PlayerPrefs.GetInt("lvl10_Mission2");
                res = PlayerPrefs.GetInt("lvl10_Mission3"); break;

            case 11: res = PlayerPrefs.GetInt("lvl11_Mission1");
                res = PlayerPrefs.GetInt("lvl11_Mission2");
                res = PlayerPrefs.GetInt("lvl11_Mission3"); break;
            case 12: res = PlayerPrefs.GetInt("lvl12_Mission1");
                res = PlayerPrefs.GetInt("lvl12_Mission2");
                res = PlayerPrefs.GetInt("lvl12_Mission3"); break;
        }
        return res;
    }

    /// <summary>
    /// Kept under its own key, "newAdtime", and seeded to 0 by Start. The getter returns 0 before
    /// any write, since GetInt defaults to 0.
    /// </summary>
    public void setAdtime(int Adtime) { PlayerPrefs.SetInt("newAdtime", Adtime); }
    public int getAdtime() { return PlayerPrefs.GetInt("newAdtime"); }
    
}
