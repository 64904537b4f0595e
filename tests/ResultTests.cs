/*
 * Checks how a level ends: clearing it by reaching the target score, best times and stars, losing
 * all lives, and the result screen's links. Each case enters a level with Game.Play, forces score,
 * timer or lives through GameAttribute or GameUICtrl, then waits for the result panels.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
    [Fact]
    public void ClearingOpensNextLevelSavesProgressShowsResultsAndAnAdAtMostOnceAMinute()
    {
        Game.Play(1);
        // 300 points reach level 1's target; the clear notice shows within 2.1 seconds and the
        // result panel 2 seconds later.
        GameAttribute.instance.addScore(300);
        string output = Game.Run("wait 2.1");
        Assert.True(Game.Shown("infoLevelClear"));
        output += Game.Run("wait 2");
        Assert.True(Game.Shown("levelClear"));
        Assert.Equal("true", PlayerPrefs.GetString("Level2"));
        Assert.Equal("true", PlayerPrefs.GetString("Level1M0"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
        Assert.Equal("300", Game.Text("levelClearScore"));
        Assert.Equal(PlayerPrefs.GetInt("Level1Best").ToString(), Game.Text("levelClearBest"));
        Assert.Equal("1/1", Game.Text("levelClearNumberOfMissionsCompleted"));
        Assert.Contains("[sound] ClearLevel", output);
        Assert.Contains("HandleInterstitialOpened event received", output);
        // The interstitial opens on this first clear, and newAdtime is saved.
        Assert.True(PlayerPrefs.GetInt("newAdtime") > 0);
        Game.Run("wait 1");
        Assert.True(Game.Shown("star1") && Game.Shown("star2") && Game.Shown("star3"));

        Assert.Contains("[scene] LevelScreen", Game.Run("click okAfteLevelComplete"));
        // Replaying and clearing level 1 again within seconds opens no second interstitial.
        Game.Run("wait 0.1", "click l1", "click ok", "wait 2.1");
        GameAttribute.instance.addScore(300);
        output = Game.Run("wait 5");
        Assert.True(Game.Shown("levelClear"));
        Assert.DoesNotContain("HandleInterstitialOpened", output);
        Assert.Equal("2", Game.Text("levelClearCurrent"));
    }

    [Fact]
    public void BestTimeIsKeptUnlessBeatenAndStarsFollowTime()
    {
        Game.Play(1);
        // A lower time is better: a best of 1 survives a time of 70, while a best of 100 is
        // replaced by it.
        PlayerPrefs.SetInt("Level1Best", 1);
        GameAttribute.instance.timeDur = 70;
        GameAttribute.instance.addScore(300);
        Game.Run("wait 5");
        Assert.Equal(1, PlayerPrefs.GetInt("Level1Best"));
        // A time of 70 gives 2 stars when none were saved, yet 3 saved stars are kept for times of
        // 70 and 80.
        Assert.Equal(2, PlayerPrefs.GetInt("Level1Stars"));
        Assert.False(Game.Shown("star3"));

        Game.Play(1);
        PlayerPrefs.SetInt("Level1Best", 100);
        PlayerPrefs.SetInt("Level1Stars", 3);
        GameAttribute.instance.timeDur = 70;
        GameAttribute.instance.addScore(300);
        Game.Run("wait 5");
        Assert.Equal(70, PlayerPrefs.GetInt("Level1Best"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));

        Game.Play(1);
        PlayerPrefs.SetInt("Level1Stars", 3);
        GameAttribute.instance.timeDur = 80;
        GameAttribute.instance.addScore(300);
        Game.Run("wait 5");
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));

        Game.Play(8);
        PlayerPrefs.SetInt("Level8Stars", 2);
        PlayerPrefs.SetString("Level8M1", "true");
        // With 2 saved stars and M1 of level 8 already cleared, dropping the lives to 1 leaves the
        // stars at 2.
        GameUICtrl.instance.numLifes = 1;
        Game.Run("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("Level8Stars"));
    }

    [Fact]
    public void LosingAllLivesShowsGameOverAndOkPlaysAgain()
    {
        Game.Play(1);
        Game.Run("wait 2");
        GameAttribute.instance.addScore(40);
        // Losing three lives ends the level; the 40 points appear on the game over panel, the best
        // stays 0 and level 2 stays locked.
        GameAttribute.instance.decLife(3);
        string output = Game.Run("wait 5");
        Assert.True(Game.Shown("gameOver"));
        Assert.False(Game.Shown("hero"));
        Assert.Equal("40", Game.Text("gameOverScore"));
        Assert.Equal("2", Game.Text("gameOverCurrent"));
        Assert.Equal("0", Game.Text("gameOverBest"));
        Assert.Contains("[sound] LooseLevel", output);
        Assert.Equal("false", PlayerPrefs.GetString("Level2"));

        // OK after game over starts level 1 again, with CurLevel still 1.
        Assert.Contains("[scene] GamePlayScreen", Game.Run("click okAfteGameOver"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
    }

    [Fact]
    public void MoreGamesOpensTheMenuAddressAndShareSendsATextIntent()
    {
        Game.Play(1);
        GameAttribute.instance.decLife(3);
        Game.Run("wait 5");
        // More prints the address it opens, and Share prints an Android SEND intent of plain text
        // with subject and text extras.
        Assert.Contains("[open url] https://example.com/more-games", Game.Run("click more1"));
        string shared = Game.Run("click share1");
        Assert.Contains("[startActivity] android.content.Intent action=android.intent.action.SEND type=text/plain", shared);
        Assert.Contains("extra android.intent.extra.SUBJECT = ", shared);
        Assert.Contains("extra android.intent.extra.TEXT = ", shared);
    }
}
