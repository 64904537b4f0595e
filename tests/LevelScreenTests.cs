/*
 * Checks the level selection screen against saved progress. A test erases progress with Game.Fresh
 * and may write PlayerPrefs keys. It then opens LevelScreen, waits 0.1 seconds, and checks which
 * objects are active in the hierarchy and which lines the captured output holds. Level{n} unlocks
 * a level, Level{n}Stars holds its stars and Level{n}M{i} records a cleared mission.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelScreenTests
{
    [Fact]
    public void ShowsLocksStarsAndMissionMarksOfAllTwelveLevels()
    {
        Game.Fresh("MenuFishing");
        Game.Run("wait 0.1");
        // Levels 2 and 12 are unlocked but 3 is not, so each lock is expected to follow only its
        // own key.
        PlayerPrefs.SetString("Level2", "true");
        PlayerPrefs.SetString("Level12", "true");
        PlayerPrefs.SetInt("Level1Stars", 3);
        PlayerPrefs.SetInt("Level12Stars", 2);
        PlayerPrefs.SetString("Level12M1", "true");
        PlayerPrefs.SetString("Level7M0", "true");
        Game.Open("LevelScreen");
        Game.Run("wait 0.1");

        Assert.False(Game.Shown("lock02"));
        Assert.True(Game.Shown("lock03"));
        Assert.False(Game.Shown("lock12"));
        Assert.True(Game.Shown("level1Star1") && Game.Shown("level1Star2") && Game.Shown("level1Star3"));
        // Two saved stars show two images, while level 2, unlocked but with no Stars key, shows
        // none.
        Assert.True(Game.Shown("level12Star1") && Game.Shown("level12Star2"));
        Assert.False(Game.Shown("level12Star3"));
        Assert.False(Game.Shown("level2Star1"));
        // Mission keys count from 0 and mark names from 1, so Level12M1 ticks the second mark;
        // level 7's first mark has no _1 suffix.
        Assert.True(Game.Shown("level12Mission_2Completion"));
        Assert.False(Game.Shown("level12Mission_1Completion"));
        Assert.True(Game.Shown("level12Mission_1InCompletion"));
        Assert.True(Game.Shown("level7MissionCompletion"));
        Assert.True(Game.Shown("level7Mission_2InCompletion"));
        Assert.True(Game.Shown("level1MissionInCompletion"));
        Assert.True(Game.Find("bgmSound").GetComponent<AudioSource>().isPlaying);

        Assert.Contains("[scene] MenuFishing", Game.Run("key Escape"));
    }

    [Fact]
    public void MusicStaysOffWhenMuted()
    {
        Game.Fresh("MenuFishing");
        Game.Run("wait 0.1");
        // Mute is written after the menu has loaded but before LevelScreen opens, so the level
        // screen finds it set when it loads.
        PlayerPrefs.SetInt("Mute", 1);
        Game.Open("LevelScreen");
        Game.Run("wait 0.1");
        Assert.False(Game.Find("bgmSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MissionMarksTickExactlyTheMissionsInTheMask()
    {
        Game.Fresh("LevelScreen");
        Game.Run("wait 0.1");
        // Every mask from 0 to 2^n - 1 is tried, with bit m standing for mark m. For example, mask
        // 5 (binary 101) on level 10 expects Mission_1 and Mission_3 ticked and Mission_2 open.
        foreach (var (level, marks) in new[]
        {
            (7, new[] { "level7Mission", "level7Mission_2" }),
            (10, new[] { "level10Mission_1", "level10Mission_2", "level10Mission_3" }),
        })
            for (int mask = 0; mask < 1 << marks.Length; mask++)
            {
                ShowMissionCompletion.instance.setMarkMission(level, mask);
                for (int m = 0; m < marks.Length; m++)
                {
                    bool done = (mask & 1 << m) != 0;
                    Assert.Equal(done, Game.Shown(marks[m] + "Completion"));
                    Assert.Equal(!done, Game.Shown(marks[m] + "InCompletion"));
                }
            }
    }

    [Fact]
    public void OpenLevelOpensItsPanelLockedLevelNothingBackAndOk()
    {
        Game.Fresh("LevelScreen");
        Game.Run("wait 0.1");
        // Level 6 is locked after Fresh, so the click plays its sound but opens no panel.
        string output = Game.Run("click l6");
        Assert.Contains("[sound] Click", output);
        Assert.True(Game.Shown("levelScreen"));
        Assert.False(Game.Shown("infoLevel6"));

        Game.Run("click l1");
        Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
        Assert.False(Game.Shown("levelScreen"));
        Assert.True(Game.Shown("infoLevel1"));
        Assert.Contains("[scene] LevelScreen", Game.Run("key Escape"));

        Game.Run("wait 0.1", "click l1");
        Assert.Contains("[scene] GamePlayScreen", Game.Run("click ok"));
    }

    [Fact]
    public void LevelUISoundPlaysEffectsAndPausesTheCurrentMusic()
    {
        Game.Fresh("LevelScreen");
        Game.Run("wait 0.1");
        var ui = SoundCtrlLevelUI.instance;
        Assert.Contains("[sound] ClearLevel", Game.Capture(() => ui.PlayingSound("ClearLevel")));
        Assert.Empty(Game.Capture(() => ui.PlayingSound("Splash")));

        ui.Resume();
        Assert.True(ui.bgmSound.isPlaying);
        ui.Stop();
        Assert.False(ui.bgmSound.isPlaying);

        // With grandIntroPlaying set, Resume and Stop act on grandIntro, and bgmSound, started by
        // hand just before, keeps playing.
        ui.grandIntroPlaying = true;
        ui.bgmSound.Play();
        ui.Resume();
        Assert.True(ui.grandIntro.isPlaying);
        ui.Stop();
        Assert.False(ui.grandIntro.isPlaying);
        Assert.True(ui.bgmSound.isPlaying);
    }
}
