/*
 * Plays levels through Game.Play and checks swimming fish, catches and their scoring, mission
 * streaks and the back key. Catches go through Game.Catch, which aims at a fish of one type and
 * returns the captured output once that fish stops being itemActive. The mission tests skip
 * catching: they call countCollisionFish directly, then wait 0.1 seconds before reading the saved
 * results.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Lists the Item of every scene object that has one, in scene object order, which the first
    /// test's expected order relies on.
    /// </summary>
    static Item[] Fish() { return Engine.sceneObjects.Select(o => o.GetComponent<Item>()).Where(i => i != null).ToArray(); }

    [Fact]
    public void FishSwimAndAHookedFishIsPulledInScoredAndComesBack()
    {
        string start = Game.Play(1);
        Assert.Contains("HandleAdLoaded event received", start);
        Assert.Contains("HandleInterstitialLoaded event received", start);
        Item[] fish = Fish();
        Assert.Equal(new[] { Item.TypeItem.BlueFish, Item.TypeItem.GreenFish, Item.TypeItem.Crab }, fish.Select(f => f.typeItem));
        Item blue = fish[0];
        Vector3 before = blue.transform.position;
        Game.Run("wait 0.1");
        Assert.NotEqual(before.x, blue.transform.position.x);
        Assert.InRange(blue.transform.position.y, -90, -5);
        Assert.Equal("300", Game.Text("BG_scoreTar"));

        string output = Game.Catch(Item.TypeItem.BlueFish);
        Assert.Contains("[sound] CollideItem", output);
        Assert.Contains("[sound] AddScore", output);
        // A caught blue fish shows the plus-10 animation for less than 0.6 seconds, then swims
        // again as an active item.
        Assert.True(Game.Shown("plus10SkeletonAnimation"));
        Game.Run("wait 0.6");
        Assert.False(Game.Shown("plus10SkeletonAnimation"));
        Assert.True(blue.itemActive && blue.gameObject.activeSelf);
        Assert.Equal(GameAttribute.instance.getScore().ToString(), Game.Text("score"));
        Assert.Equal(((int)GameAttribute.instance.getTimeDur()).ToString(), Game.Text("timeDur"));
    }

    [Fact]
    public void CaughtCrabCostsPointsAndALife()
    {
        Game.Play(1);
        // The extra 100 points let the crab's deduction show up as a score below 100.
        GameAttribute.instance.addScore(100);
        string output = Game.Catch(Item.TypeItem.Crab);
        Assert.Contains("[sound] SubtrctScore", output);
        Assert.True(Game.Shown("minus20SkeletonAnimation"));
        Assert.Equal(2, GameAttribute.instance.getLife());
        Assert.False(Game.Shown("life1"));
        Assert.True(Game.Shown("life2"));
        Assert.True(GameAttribute.instance.getScore() < 100);
    }

    [Fact]
    public void GreenStreakClearsTheSecondMissionOfLevel7InTime()
    {
        Game.Play(7);
        for (int i = 0; i < 5; i++)
            GameWorld.instance.countCollisionFish(Item.TypeItem.GreenFish);
        Game.Run("wait 0.1");
        Assert.Equal("true", PlayerPrefs.GetString("Level7M1"));
        Assert.Equal("false", PlayerPrefs.GetString("Level7M0"));
        Assert.Equal(1, GameAttribute.instance.getNumMissionsCleared());
        Assert.Equal(2, PlayerPrefs.GetInt("Level7Stars"));
    }

    [Fact]
    public void StreakMissionsFailWhenTheStreakBreaksOrTimeIsUp()
    {
        Game.Play(7);
        // Four catches of the type with value 2, then one of value 1, break the streak before the
        // last catch.
        foreach (var type in new[] { 2, 2, 2, 2, 1, 2 })
            GameWorld.instance.countCollisionFish((Item.TypeItem)type);
        Game.Run("wait 0.1");
        Assert.Equal("false", PlayerPrefs.GetString("Level7M1"));

        Game.Play(7);
        // With the timer already at 31, the same five green catches no longer clear the mission.
        GameAttribute.instance.timeDur = 31;
        for (int i = 0; i < 5; i++)
            GameWorld.instance.countCollisionFish(Item.TypeItem.GreenFish);
        Game.Run("wait 0.1");
        Assert.Equal("false", PlayerPrefs.GetString("Level7M1"));

        Game.Play(10);
        // Eight blue catches clear mission M1 of level 10 but not M2, which leaves one star.
        for (int i = 0; i < 8; i++)
            GameWorld.instance.countCollisionFish(Item.TypeItem.BlueFish);
        Game.Run("wait 0.1");
        Assert.Equal("true", PlayerPrefs.GetString("Level10M1"));
        Assert.Equal("false", PlayerPrefs.GetString("Level10M2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level10Stars"));
        // Nine greens, a blue, then a green: the broken streak leaves M2 uncleared.
        foreach (var type in Enumerable.Repeat(Item.TypeItem.GreenFish, 9).Append(Item.TypeItem.BlueFish).Append(Item.TypeItem.GreenFish))
            GameWorld.instance.countCollisionFish(type);
        Game.Run("wait 0.1");
        Assert.Equal("false", PlayerPrefs.GetString("Level10M2"));
    }

    [Fact]
    public void BackKeyPausesWithNoticeThenOpensLevelScreen()
    {
        Game.Play(1);
        // An Escape followed by 61 seconds leaves neither the notice nor the pause in place. The
        // next Escape therefore starts over, first with the notice and pause, then leaving for the
        // level screen.
        Game.Run("key Escape", "wait 61");
        Assert.False(Game.Shown("backPressInfo"));
        Assert.False(GameAttribute.instance.getPause());
        Assert.DoesNotContain("[scene]", Game.Run("key Escape"));
        Assert.True(Game.Shown("backPressInfo"));
        Assert.True(GameAttribute.instance.getPause());
        float time = GameAttribute.instance.getTimeDur();
        Game.Run("wait 1");
        Assert.Equal(time, GameAttribute.instance.getTimeDur());
        Assert.Contains("[scene] LevelScreen", Game.Run("key Escape"));
    }
}
