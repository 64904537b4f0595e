/*
 * Drives the game through the Game harness and checks startup, menu and bubble behaviour. Each
 * test starts a scene with Game.Fresh, then advances time or sends input with Game.Run command
 * strings. It checks which objects are shown, the PlayerPrefs values, and the "[scene]" and
 * "[quit]" markers in the returned output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartAndMenuTests
{
    [Fact]
    public void LogoShowsTitleThenLoadsMenuAndFirstLaunchSeedsProgress()
    {
        Game.Fresh(Scenes.First);
        Game.Run("wait 0.1");
        Assert.True(Game.Find("bgmSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Shown("logo"));
        Assert.False(Game.Shown("title"));

        // Time adds up across calls: by 1.1 s the logo is gone and the title shows, and by 2.2 s
        // MenuFishing has loaded.
        Game.Run("wait 1");
        Assert.False(Game.Shown("logo"));
        Assert.True(Game.Shown("title"));
        Assert.Contains("[scene] MenuFishing", Game.Run("wait 1.1"));

        Assert.Equal("true", PlayerPrefs.GetString("Level1"));
        // Range(2, 11) yields levels 2 through 12, so only level 1 starts unlocked.
        Assert.All(Enumerable.Range(2, 11), level => Assert.Equal("false", PlayerPrefs.GetString("Level" + level)));
        Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
        Assert.Equal(300, PlayerPrefs.GetInt("Level1T0"));
        Assert.Equal(2500, PlayerPrefs.GetInt("Level12T0"));
        Assert.Equal(5, PlayerPrefs.GetInt("Level7T1"));
        Assert.Equal(9, PlayerPrefs.GetInt("Level12T2"));
        Assert.Equal("false", PlayerPrefs.GetString("Level12M2"));
        // Level1M1 was never seeded and reads back empty, unlike Level12M2, which holds "false".
        Assert.Equal("", PlayerPrefs.GetString("Level1M1"));
        Assert.All(Enumerable.Range(1, 12), level => Assert.Equal(0, PlayerPrefs.GetInt("Level" + level + "Stars")));
        Assert.Equal(0, PlayerPrefs.GetInt("Mute"));

        // Open reloads the scene with the saved preferences still set, so Mute set to 1 must keep
        // the background music from playing.
        PlayerPrefs.SetInt("Mute", 1);
        Game.Open(Scenes.First);
        Game.Run("wait 0.1");
        Assert.False(Game.Find("bgmSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SeedingRunsOnlyOnFirstLaunch()
    {
        Game.Fresh("MenuFishing");
        Game.Run("wait 0.1");
        // Changes made after the first launch must survive a reopen, which shows seeding does not
        // run again.
        PlayerPrefs.SetString("Level2", "true");
        PlayerPrefs.SetInt("Level1Stars", 3);
        Game.Open("MenuFishing");
        Game.Run("wait 0.1");
        Assert.Equal("true", PlayerPrefs.GetString("Level2"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
    }

    [Fact]
    public void PlayOpensLevelScreenAndBackShowsExitDialogWhoseButtonQuits()
    {
        Game.Fresh("MenuFishing");
        Game.Run("click Play");
        Assert.True(Game.Shown("Loading"));
        Assert.Contains("[scene] LevelScreen", Game.Run("wait 2.1"));

        Game.Open("MenuFishing");
        Game.Run("key Escape");
        Assert.True(Game.Shown("exitscreen"));
        Assert.True(Game.Shown("exitInfo"));
        Assert.Contains("[quit]", Game.Run("click exit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TwoBackPressesQuitOnlyWithinTwoSeconds()
    {
        Game.Fresh("MenuFishing");
        // The first press shows exitInfo, which is hidden after 2.1 s, and a press after that
        // point does not quit. A further press 1.5 s later does quit.
        Game.Run("key Escape", "wait 2.1");
        Assert.False(Game.Shown("exitInfo"));
        Assert.DoesNotContain("[quit]", Game.Run("key Escape"));
        Assert.Contains("[quit]", Game.Run("wait 1.5", "key Escape"));
    }

    [Fact]
    public void BubblesTakeARandomWholeXAtTheBottom()
    {
        // A fixed seed makes the random bubble positions repeatable.
        Game.Fresh("MenuFishing", seed: 7);
        Game.Run("wait 0.1");
        var bubbles = Engine.sceneObjects.Where(o => o.GetComponent<BubbleControl>() != null).Select(o => o.transform.position).ToList();
        Assert.Equal(3, bubbles.Count);
        Assert.All(bubbles, p => Assert.True(p.y == -80 && p.x >= -50 && p.x <= 49 && p.x == (int)p.x));
        // Fails if every bubble lands on the same x.
        Assert.True(bubbles.Select(p => p.x).Distinct().Count() > 1);
    }
}
