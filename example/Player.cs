// The player's typed commands, one a line: each runs frames of the loaded scene on the engine stand-in.
using System;
using System.Globalization;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public const string Help = "commands: wait S | key NAME | touch X Y | move X Y | release | click NAME | show";

    /// <summary>Loads a scene: it is built at the end of one frame.</summary>
    public static void Start(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                for (int frames = (int)Math.Round(Number(w[1]) / Engine.FrameTime); frames > 0 && !Engine.quit; frames--)
                    Engine.Step();
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(w[1], true));
                Engine.Step();
                break;
            case "touch":
                Input.Touch(Number(w[1]), Number(w[2]));
                Engine.Step();
                break;
            case "move":
                Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                Engine.Step();
                break;
            case "release":
                Input.Release();
                Engine.Step();
                break;
            case "click":
                Click(w[1]);
                break;
            case "show":
                Console.WriteLine("scene " + SceneManager.activeScene);
                foreach (var go in Engine.sceneObjects.Where(o => o.transform.parent == null))
                    Show(go, "");
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Clicks the button of that name while it is shown, then runs a frame.</summary>
    static void Click(string name)
    {
        var button = Engine.sceneObjects.Where(o => o.name == name && o.activeInHierarchy)
            .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null)
        {
            Console.WriteLine("no button " + name + " is shown");
            return;
        }
        button.onClick.Invoke();
        Engine.Step();
    }

    static void Show(GameObject go, string indent)
    {
        if (!go.activeSelf)
            return;
        string line = indent + go.name + " " + go.transform.position;
        if (go.GetComponent<Item>() is Item item)
            line += " " + item.typeItem + (go.transform.eulerAngles.y % 360 == 0 ? " swimming left" : " swimming right");
        if (go.GetComponent<Text>() is Text text)
            line += " text \"" + text.text + "\"";
        if (go.GetComponent<Button>() != null)
            line += " button";
        if (go.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
            line += " playing";
        if (go.GetComponent<SkeletonAnimation>() is SkeletonAnimation skeleton && skeleton.state.GetCurrent(0).name != null)
            line += " animation " + skeleton.state.GetCurrent(0).name;
        if (go.GetComponent<LineRenderer>() is LineRenderer lineRenderer)
            line += " line " + lineRenderer.positions[0] + " to " + lineRenderer.positions[1];
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
            Show(child.gameObject, indent + "  ");
    }
}
