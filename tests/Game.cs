using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes through the player's commands, as example/ does.</summary>
public static class Game
{
    static Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "PlayerPrefs-tests-" + Environment.ProcessId + ".txt"));
        Scenes.Register();
    }

    /// <summary>Starts afresh: no saved progress, a fixed seed, then loads the scene.</summary>
    public static string Fresh(string scene, int seed = 1)
    {
        PlayerPrefs.DeleteAll();
        Engine.quit = false;
        UnityEngine.Random.InitState(seed);
        return Open(scene);
    }

    public static string Open(string scene) { return Capture(() => Player.Start(scene)); }

    /// <summary>From a first launch through the menu and the level screen into a level, opened for it.</summary>
    public static string Play(int level, int seed = 1)
    {
        string output = Fresh("MenuFishing", seed) + Run("wait 0.1");
        PlayerPrefs.SetString("Level" + level, "true");
        return output + Open("LevelScreen") + Run("wait 0.1", "click l" + level, "click ok", "wait 0.1");
    }

    public static string Run(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (var command in commands)
                Player.Do(command);
        });
    }

    public static string Capture(Action action)
    {
        var saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(saved);
        }
        return output.ToString();
    }

    public static GameObject Find(string name) { return Engine.sceneObjects.First(o => o.name == name); }
    public static bool Shown(string name) { return Find(name).activeInHierarchy; }
    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    /// <summary>
    /// Casts the line at a fish of that type where it will be when the hook arrives, leading it as a
    /// player would from two looks one frame apart, and waits for the catch.
    /// </summary>
    public static string Catch(Item.TypeItem type)
    {
        string output = "";
        for (int attempt = 0; attempt < 20; attempt++)
        {
            Item fish = Engine.sceneObjects.Select(o => o.GetComponent<Item>()).First(i => i != null && i.typeItem == type);
            Vector3 before = fish.transform.position;
            output += Run("wait 0.0167");
            Vector3 now = fish.transform.position, velocity = (now - before) / Engine.FrameTime;
            Vector3 target = now;
            for (int i = 0; i < 3; i++)
            {
                float distance = Vector3.Distance(target, new Vector3(0, 30, 0)) - 10, step = 20 * Engine.FrameTime;
                int frames = 1;
                for (float covered = 0; covered < distance; frames++, step *= 1.15f)
                    covered += step;
                target = now + velocity * (frames * Engine.FrameTime);
            }
            if (Math.Abs(target.x) > 70 || target.y > 0 || Math.Abs(velocity.x) > 200)
            {
                output += Run("wait 0.2");
                continue;
            }
            output += Run("touch " + (target.x + 160) * 2.5f + " " + (target.y + 150) * 2.5f, "release");
            for (int frame = 0; frame < 180; frame++)
            {
                output += Run("wait 0.0167");
                if (!fish.itemActive)
                    return output;
            }
        }
        throw new Exception("no catch: " + output);
    }
}
