using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The start: does Unity's part for GameManager. It builds the gameplay scene, plays its frames and
// hands the player's commands to it, one a line:
// `wait S` plays S seconds, `esc` holds Escape for one frame, `finish` reaches the level's finish,
// and any other word presses the button wired to GameManager's public method of that name.
public class Game
{
    public const float FrameTime = 0.02f;
    public GameManager manager;

    public static void Main(string[] args)
    {
        Game game = new Game(int.Parse(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null && game.Run(line))
        {
        }
    }

    // Stores the level as the main menu does, then loads the gameplay scene.
    public Game(int level)
    {
        PlayerPrefs.SetInt("Quest", level);
        Load();
    }

    // Runs one command and prints what a player sees; false once the run leaves for the main menu.
    public bool Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        if (words[0] == "wait")
        {
            for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
            {
                Engine.Frame(FrameTime);
            }
        }
        else if (words[0] == "esc")
        {
            Input.keysHeld.Add(KeyCode.Escape);
            Engine.Frame(FrameTime);
            Input.keysHeld.Remove(KeyCode.Escape);
        }
        else if (words[0] == "finish")
        {
            manager.Success = true;
        }
        else
        {
            typeof(GameManager).GetMethod(words[0]).Invoke(manager, null);
        }
        string level = Application.levelRequested;
        Application.levelRequested = null;
        if (level == "MainMenu")
        {
            Console.WriteLine("MainMenu");
            return false;
        }
        if (level == "Loading")
        {
            Load();
        }
        Console.WriteLine(Show());
        return true;
    }

    // The shown panels and buttons by field name, the timer, the score, the shown goal, the start
    // lights, the rival and whether time runs.
    public string Show()
    {
        List<string> shown = new List<string>();
        foreach (FieldInfo field in typeof(GameManager).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            object value = field.GetValue(manager);
            if (value is GameObject gameObject ? gameObject.activeSelf : value is Behaviour behaviour && !(value is Text) && behaviour.enabled && behaviour.gameObject.activeSelf)
            {
                shown.Add(field.Name);
            }
        }
        Text score = manager.ScoreText.enabled ? manager.ScoreText : manager.ScoreGains_Text;
        string goal = manager.instructionPopUp.activeSelf ? manager.inst_Text.text : manager.InfoPopUp.activeSelf ? manager.info_Text.text : null;
        return "shown: " + string.Join(" ", shown)
            + " | timer " + manager.timer_Text.text + " | score " + score.text + (goal == null ? "" : " | goal \"" + goal + "\"")
            + " | lights on " + manager.lights.Count(light => light.GetComponent<Animator>().enabled)
            + " | rival " + (manager.enemyPlayer.GetComponent<RCC_AICarController>().enabled ? "racing" : "waiting")
            + " | time " + (Time.timeScale > 0 ? "runs" : "stopped");
    }

    // Loads the gameplay scene and plays its first frame: GameManager and CLProgress on one object, and
    // an object for each field that GameManager reads, with the components that it fetches. Popups
    // start hidden.
    void Load()
    {
        Engine.LoadScene();
        GameObject scene = new GameObject("GameManager");
        manager = scene.AddComponent<GameManager>();
        scene.AddComponent<CLProgress>();
        manager.mainCanvs = Make<Canvas>("mainCanvs", true);
        manager.RccCanvs = Make<Canvas>("RccCanvs", true);
        manager.CarPlayer = Make<Rigidbody>("CarPlayer", true).gameObject;
        manager.Starter = new GameObject("Starter");
        manager.enemyPlayer = New("enemyPlayer", true);
        manager.enemyPlayer.AddComponent<RCC_AICarController>().enabled = false;
        manager.enemyPlayer.AddComponent<EneemyCar>().enabled = false;
        manager.mainCam = Make<VehicleCamera>("mainCam", true).gameObject;
        manager.mainCam.AddComponent<Cameraaa>().enabled = false;
        manager.TimerBar = new GameObject("TimerBar");
        manager.ScoreBar = Make<Image>("ScoreBar", true);
        manager.game_Success = New("game_Success", false);
        manager.game_fail = New("game_fail", false);
        manager.skipPoup = New("skipPoup", false);
        manager.instructionPopUp = New("instructionPopUp", false);
        manager.InfoPopUp = New("InfoPopUp", false);
        manager.SettingPoup = New("SettingPoup", false);
        manager.pause = New("pause", false);
        manager.pausebutton = new GameObject("pausebutton");
        manager.Settingbutton = new GameObject("Settingbutton");
        manager.camebutton = new GameObject("camebutton");
        manager.infobutton = new GameObject("infobutton");
        manager.inst_Text = Make<Text>("inst_Text", true);
        manager.info_Text = Make<Text>("info_Text", true);
        manager.timer_Text = Make<Text>("timer_Text", true);
        manager.ScoreText = Make<Text>("ScoreText", true);
        manager.ScoreGains_Text = Make<Text>("ScoreGains_Text", false);
        manager.imageFade = Make<Image>("imageFade", false);
        manager.imageFade.gameObject.AddComponent<CanvasGroup>();
        manager.LevelPositions = Points("LevelPositions", 10, 1);
        manager.VehicalPositions = Points("VehicalPositions", 10, 2);
        manager.Place = Points("Place", 9, 3);
        manager.lights = new GameObject[3];
        for (int i = 0; i < manager.lights.Length; i++)
        {
            manager.lights[i] = New("lights[" + i + "]", true);
            manager.lights[i].AddComponent<Animator>().enabled = false;
        }
        // Each level root holds [cutscene(shot, shot), shot, shot], the shape that every cutscene walks.
        manager.levels = new GameObject[10];
        for (int i = 0; i < manager.levels.Length; i++)
        {
            manager.levels[i] = New("levels[" + i + "]", false);
            Transform cutscene = New("cutscene", true).transform;
            cutscene.parent = manager.levels[i].transform;
            New("shot 1", true).transform.parent = cutscene;
            New("shot 2", false).transform.parent = cutscene;
            New("shot 3", false).transform.parent = manager.levels[i].transform;
            New("shot 4", false).transform.parent = manager.levels[i].transform;
        }
        manager.SkyBox = new Material[4];
        for (int i = 0; i < manager.SkyBox.Length; i++)
        {
            manager.SkyBox[i] = new Material { name = "SkyBox[" + i + "]" };
        }
        manager.Image = new Sprite[] { new Sprite { name = "Image[0]" } };
        Engine.Frame(FrameTime);
    }

    static GameObject New(string name, bool shown)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(shown);
        return gameObject;
    }

    static T Make<T>(string name, bool shown) where T : Component, new()
    {
        return New(name, shown).AddComponent<T>();
    }

    static GameObject[] Points(string name, int count, float row)
    {
        GameObject[] points = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            points[i] = new GameObject(name + "[" + i + "]");
            points[i].transform.position = new Vector3(row, 0, i);
            points[i].transform.rotation = new Quaternion(0, row, i, 1);
        }
        return points;
    }
}
