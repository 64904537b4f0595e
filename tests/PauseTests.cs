/*
 * Exercises the pause menu of level 1, entered each time with Game.Play from erased progress.
 * Buttons are clicked by object name, then the timer, score, lives, saved Mute value and printed
 * sound and scene lines are checked.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void PauseContinueRestartAndInfoScreen()
    {
        Game.Play(1);
        Game.Run("wait 1", "click pause");
        Assert.True(Game.Shown("pauseUI"));
        Assert.False(Game.Shown("pause"));
        // While paused, a one-second wait must leave the elapsed time exactly unchanged.
        float time = GameAttribute.instance.getTimeDur();
        Game.Run("wait 1");
        Assert.Equal(time, GameAttribute.instance.getTimeDur());

        Game.Run("click pausecontinue", "wait 0.5");
        Assert.False(Game.Shown("pauseUI"));
        Assert.True(GameAttribute.instance.getTimeDur() > time);

        // Score, counted lives and life icons are all changed first, so that restart has each of
        // them to reset.
        GameAttribute.instance.addScore(50);
        GameAttribute.instance.decLife(1);
        GameUICtrl.instance.setLife(2);
        Game.Run("click pause", "click pauserestart");
        Assert.Equal(0, GameAttribute.instance.getScore());
        Assert.True(GameAttribute.instance.getTimeDur() < 0.1f);
        Assert.Equal(3, GameAttribute.instance.getLife());
        Assert.True(Game.Shown("life1"));
        Assert.False(GameAttribute.instance.getPause());

        Game.Run("click pause", "click info");
        Assert.True(Game.Shown("infoScreen"));
        Assert.False(Game.Shown("canvas"));
        Game.Run("key Escape");
        Assert.False(Game.Shown("infoScreen"));
        Assert.True(Game.Shown("canvas"));
    }

    [Fact]
    public void SoundToggleIsSavedAndAppliedToMusicAmbienceAndEffects()
    {
        Game.Play(1);
        Assert.True(Game.Find("bgmSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Find("bird1").GetComponent<AudioSource>().isPlaying);
        // The muting click still prints its click sound, while the unmuting click below prints
        // none; Mute is saved as 1 and then 0.
        Assert.Contains("[sound] Click", Game.Run("click pause", "click volume_on"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Assert.False(Game.Find("bgmSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Game.Find("bubble").GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Shown("volume_off"));
        Assert.False(Game.Shown("volume_on"));
        Assert.DoesNotContain("[sound]", Game.Run("click volume_off"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
        Assert.True(Game.Find("bird2").GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Shown("volume_on"));
    }

    [Fact]
    public void HomeOpensMenuAndOptionOpensLevelScreen()
    {
        Game.Play(1);
        Assert.Contains("[scene] MenuFishing", Game.Run("click pause", "click home"));
        // Home left the gameplay scene, so the level is entered again before trying option.
        Game.Play(1);
        Assert.Contains("[scene] LevelScreen", Game.Run("click pause", "click option"));
    }
}
