// The four scenes of the game, built from code when loaded: the objects and the script fields that the
// inspector would fill, each object named after the field it fills. Nothing decorative.
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public const string First = "Logo";
    static readonly string[] Clips = { "Click", "AddScore", "SubtrctScore", "CollideItem", "LooseLevel", "ClearLevel" };

    /// <summary>Fish prefabs in GameWorld's PF order.</summary>
    static readonly Item.TypeItem[] Fish =
    {
        Item.TypeItem.LtGreenFish, Item.TypeItem.OrangeFish, Item.TypeItem.BlueFish, Item.TypeItem.GreenFish, Item.TypeItem.GoldFish,
        Item.TypeItem.RedFish, Item.TypeItem.Crab, Item.TypeItem.Octopus, Item.TypeItem.PoisionFish, Item.TypeItem.Shark,
    };

    public static void Register()
    {
        SceneManager.Register(First, Logo);
        SceneManager.Register("MenuFishing", Menu);
        SceneManager.Register("LevelScreen", LevelScreen);
        SceneManager.Register("GamePlayScreen", GamePlay);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static T Script<T>() where T : Component { return Obj(typeof(T).Name).AddComponent<T>(); }

    /// <summary>
    /// Fills each unset public GameObject, component and GameObject[] field of c with an object named after
    /// the field, under parent (c's own object when none), as the inspector would.
    /// </summary>
    static T Fill<T>(T c, GameObject parent = null) where T : Component
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
        {
            if (f.FieldType == typeof(GameObject[]))
                f.SetValue(c, new GameObject[0]);
            else if (f.FieldType == typeof(GameObject))
                f.SetValue(c, Obj(f.Name, parent ?? c.gameObject));
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
            {
                var go = Obj(f.Name, parent ?? c.gameObject);
                f.SetValue(c, f.FieldType == typeof(Transform) ? go.transform : go.AddComponent(f.FieldType));
            }
        }
        return c;
    }

    static GameObject Of(object o) { return o as GameObject ?? ((Component)o).gameObject; }

    static void Under(GameObject parent, params object[] children)
    {
        foreach (var child in children)
            Of(child).transform.parent = parent.transform;
    }

    static void Hide(params object[] objects)
    {
        foreach (var o in objects)
            Of(o).SetActive(false);
    }

    /// <summary>What every scene holds: the camera framing the water, GameDB and SoundCtrl.</summary>
    static void Common()
    {
        var camera = Obj("MainCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, -50, -10);
        Script<GameDB>();
        var sound = Fill(Script<SoundCtrl>());
        foreach (var clip in Clips)
            sound.sound_List.Add(new SoundCtrl.SoundGroup { soundName = clip, audioClip = new AudioClip { name = clip } });
    }

    static void Bubbles()
    {
        for (int i = 0; i < 3; i++)
            Script<BubbleControl>();
    }

    static void Logo()
    {
        Common();
        Script<LogoCtrl>();
        var time = Script<timeManager>();
        time.invisiblegameObject = new[] { Obj("logo") };
        time.openGameObject = new[] { Obj("title", null, false) };
        time.Loading = Obj("Loading", null, false);
    }

    static void Menu()
    {
        Common();
        var menu = Fill(Script<MenuControl>());
        Obj("exit", menu.exitscreen).AddComponent<Button>().onClick.AddListener(menu.exit);
        Hide(menu.exitscreen, Fill(Script<ExitApp>()).exitInfo);
        Script<MenuUICtrl>().moreGamesUrl = "https://example.com/more-games";
        var loading = Obj("Loading", null, false);
        Fill(loading.AddComponent<TimeManagerNew>()).Loading = loading;
        Obj("Play").AddComponent<Button>().onClick.AddListener(() => loading.SetActive(true));
        Bubbles();
    }

    static void LevelScreen()
    {
        Common();
        var sound = Fill(Script<SoundCtrlLevelUI>());
        foreach (var clip in Clips)
            sound.sound_List.Add(new SoundCtrlLevelUI.SoundGroup { soundName = clip, audioClip = new AudioClip { name = clip } });
        var panel = Obj("levelScreen");
        panel.AddComponent<LevelControl>();
        Fill(Script<AwardingStars>(), panel);
        Fill(Script<ShowMissionCompletion>(), panel);
        var ui = Script<LevelUICtrl>();
        ui.levelScreen = panel;
        for (int level = 1; level <= 12; level++)
        {
            var info = Obj("infoLevel" + level, null, false);
            info.AddComponent<LvlsInfoControl>();
            Fill(info.AddComponent<OpenGameScreen>());
            typeof(LevelUICtrl).GetField(info.name).SetValue(ui, info);
        }
        Fill(ui, panel);
    }

    static void GamePlay()
    {
        Common();
        Script<GameAttribute>();
        var world = Script<GameWorld>();
        world.spawn_Prefab = new GameObject("spawn");
        Engine.Detach(world.spawn_Prefab);
        foreach (var type in Fish)
        {
            var fish = new GameObject(type.ToString()) { tag = "Item" };
            fish.AddComponent<Item>().typeItem = type;
            fish.AddComponent<Collider2D>().radius = 12;
            Engine.Detach(fish);
            world.items_Prefab.Add(fish);
        }

        var control = Script<Controller>();
        control.camera = Camera.main;
        Fill(control);
        control.fish1stStop.transform.position = new Vector3(0, 0, 0);
        control.fish2ndStop.transform.position = new Vector3(0, 15, 0);
        control.fish3rdStop.transform.position = new Vector3(0, 30, 0);
        Hide(control.GetType().GetFields().Where(f => f.FieldType == typeof(SkeletonAnimation)).Select(f => f.GetValue(control)).ToArray());

        var line = Obj("Linedraw");
        line.AddComponent<LineRenderer>();
        var draw = Fill(line.AddComponent<Linedraw>());
        draw.origin.position = new Vector3(0, 30, 0);
        draw.destination.position = draw.destinationStatic.position = new Vector3(0, 20, 0);
        draw.destination.gameObject.AddComponent<CollisionCtrl>();
        draw.destination.gameObject.AddComponent<Collider2D>().radius = 6;
        draw.wheel.AddComponent<SkeletonAnimation>();

        var ui = Fill(Script<GameUICtrl>());
        ui.numLifes = 3;
        Under(ui.canvas, ui.pause, ui.score, ui.BG_score, ui.BG_scoreTar, ui.timeDur, ui.life1, ui.life2, ui.life3, ui.bestTimeLevel_01);
        Under(ui.pauseUI, ui.info, ui.volume_on, ui.volume_off, ui.pausecontinue, ui.pauserestart, ui.home, ui.option);
        Under(ui.gameOver, ui.gameOverScore, ui.gameOverCurrent, ui.gameOverBest, ui.more1, ui.share1);
        Under(ui.levelClear, ui.levelClearScore, ui.levelClearCurrent, ui.levelClearBest, ui.levelClearNumberOfMissionsCompleted,
            ui.star1, ui.star2, ui.star3, ui.more2, ui.share2);
        ui.infoScreen.AddComponent<GamePlayInfoCtrl>();
        Hide(ui.pauseUI, ui.gameOver, ui.levelClear, ui.infoScreen, ui.infoGameOver, ui.infoLevelClear, ui.star1, ui.star2, ui.star3);

        var results = Fill(Script<OpenLevelScreen>(), ui.gameOver);
        Under(ui.levelClear, results.okAfteLevelComplete);
        Hide(Fill(Script<BackPressOnPlay>()).backPressInfo);
        Script<GoogleMobileAdsDemoScript>();
        Bubbles();
    }
}
