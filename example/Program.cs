// The host: it does what the Unity player does with the scenes that were never written. It builds
// each scene in code, runs frames of 1/60 s, does the physics' part for the fruits, and reads a
// person's commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Loads the first scene, then runs each line of standard input as one command until input ends,
// when ReadLine gives null.
Host.Start();
for (string line; (line = Console.ReadLine()) != null;)
{
    Host.Command(line);
}

public static class Host
{
    /// <summary>
    /// Scene name to the method that builds it; Start registers each one with SceneManager, so a
    /// script that loads a scene by name reaches it.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        ["Splash"] = Splash, ["Menu"] = Menu, ["Calendar"] = Calendar, ["Holidays"] = Holidays, ["Game"] = Game
    };

    static readonly string[] fruitNames =
    {
        "Apple", "Banana", "Cherry", "Grapes", "Guava", "Kiwi", "Lemon", "Mango", "Orange", "Papaya", "Pear", "Pineapple", "Strawberry", "Watermelon"
    };

    /// <summary>
    /// The Game scene's trigger. It stays set after a later scene load, but its object has then
    /// left Engine.Scene, so activeInHierarchy turns false and Frame skips the check.
    /// </summary>
    static Collider2D top;
    /// <summary>
    /// Fruits that have already had OnTriggerEnter2D, so each gets it once; tap also passes over
    /// them. It is cleared on every scene load.
    /// </summary>
    static readonly HashSet<GameObject> risen = new HashSet<GameObject>();

    /// <summary>
    /// A new run of the app: nothing saved yet, and the Splash scene loaded.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        foreach (KeyValuePair<string, Action> scene in scenes)
        {
            // Each load prints the scene name and forgets the risen fruits before building;
            // SceneManager has already cleared the old objects by then.
            SceneManager.buildSettings[scene.Key] = () =>
            {
                Console.WriteLine("scene: " + scene.Key);
                risen.Clear();
                scene.Value();
            };
        }
        SceneManager.LoadScene("Splash");
    }

    /// <summary>
    /// Runs a command; a person's input is handled in the frame that follows it, as in Unity.
    /// </summary>
    public static void Command(string line)
    {
        // Splits off the command word only, so the argument keeps its spaces: "type New Year"
        // gives "type" and "New Year". A blank line gives an empty command and runs no frame.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "":
                return;
            case "wait":
                // Seconds become frames, rounded: "wait 0.5" runs 30 frames, and "wait 0.01" runs
                // one, since 0.6 rounds to 1. No extra frame follows.
                for (int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
                {
                    Frame();
                }
                return;
            case "show":
                Show();
                return;
            case "type":
                // Types into the first active InputField, scanning each parent before its
                // children.
                InputField field = Engine.Objects().Select(gameObject => gameObject.GetComponent<InputField>()).FirstOrDefault(component => component != null);
                if (field != null)
                {
                    field.text = argument ?? "";
                }
                break;
            case "tap":
                // Taps the highest fruit whose first child, the bubble, is active and that has not
                // risen past the top; with such fruits at y 2 and 3, the one at 3 gets
                // OnMouseDown. If there is none, nothing is sent, but a frame still runs.
                GameObject fruit = Fruits().Where(gameObject => gameObject.transform.GetChild(0).gameObject.activeSelf && !risen.Contains(gameObject))
                    .OrderByDescending(gameObject => gameObject.transform.position.y).FirstOrDefault();
                fruit?.SendMessage("OnMouseDown");
                break;
            default:
                // Any other word is read as Object.Method and split at the first dot only. The
                // object is found by name among active ones. The argument goes as an int when it
                // parses, else as the string or null: "X.Y 2" sends the int 2, and "X.Y two" sends
                // the string.
                string[] target = words[0].Split('.', 2);
                GameObject receiver = target.Length == 2 ? GameObject.Find(target[0]) : null;
                if (receiver == null)
                {
                    Console.WriteLine("error: no active object or command '" + words[0] + "'");
                    return;
                }
                receiver.SendMessage(target[1], int.TryParse(argument, out int number) ? number : argument);
                break;
        }
        // The frame that handles the input; the blank and error cases returned earlier and run
        // none.
        Frame();
    }

    /// <summary>
    /// One frame, then the physics' part: a fruit that rises past the top trigger gets
    /// OnTriggerEnter2D once.
    /// </summary>
    static void Frame()
    {
        // Scripts move the fruits in this frame first, so the trigger check sees their new
        // positions.
        Engine.Frame();
        if (top == null || !top.gameObject.activeInHierarchy)
        {
            return;
        }
        // Listed before any message is sent, so objects that a handler adds or removes don't
        // change this pass.
        foreach (GameObject fruit in Fruits().ToList())
        {
            // HashSet.Add gives false for a fruit already in risen, so a fruit that stays above
            // the top gets the message only on the first frame it reaches it.
            if (fruit.transform.position.y >= top.transform.position.y && risen.Add(fruit))
            {
                fruit.SendMessage("OnTriggerEnter2D", top);
            }
        }
    }

    static void Show()
    {
        // Objects come in scene order, each indented two spaces per ancestor; an object with a
        // Text also shows its string and colour.
        foreach (GameObject gameObject in Engine.Objects())
        {
            string indent = "";
            for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
            {
                indent += "  ";
            }
            Text text = gameObject.GetComponent<Text>();
            Vector3 position = gameObject.transform.position;
            // The invariant culture keeps '.' as the decimal point, and 0.## drops trailing zeros:
            // 540 prints as 540, and 1.256 as 1.26.
            Console.WriteLine(FormattableString.Invariant($"{indent}{gameObject.name} ({position.x:0.##}, {position.y:0.##})") + (text == null ? "" : " \"" + text.text + "\" " + text.color));
        }
    }

    static IEnumerable<GameObject> Fruits()
    {
        // Only active scene objects count, so the fruit prefabs built in Game, which are never in
        // the scene, are left out, while their clones are counted.
        return Engine.Objects().Where(gameObject => gameObject.GetComponent<Fruits>() != null);
    }

    /// <summary>
    /// The position is set first, and SetParent keeps the world position, so x and y are always
    /// world coordinates. Only objects without a parent join the scene's root list.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector2(x, y);
        if (parent == null)
        {
            Engine.Scene.Add(gameObject);
        }
        else
        {
            gameObject.transform.SetParent(parent);
        }
        return gameObject;
    }

    static Text Label(string name, Transform parent, float x, float y, string text = "")
    {
        Text label = Make(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static UI Canvas()
    {
        return Make("Canvas", null, 540, 960).AddComponent<UI>();
    }

    static void Splash()
    {
        GameObject splash = Make("Splash", null, 540, 960);
        splash.AddComponent<Animator>();
        splash.AddComponent<SplashScreen>();
    }

    static void Menu()
    {
        UI ui = Canvas();
        ui.highScoreText = Label("HighScore", ui.transform, 540, 1700);
        ui.dateTimeText = Label("Date", ui.transform, 540, 1600);
        Label("Speciality", ui.transform, 540, 1500).gameObject.AddComponent<SpecialityOfTheDay>();
        Make("Notifications").AddComponent<NotificationManager>();
        Leaderboards leaderboards = Make("Leaderboards").AddComponent<Leaderboards>();
        leaderboards.loginText = Label("LoginText", ui.transform, 540, 200);
        Make("ARCamera").AddComponent<CameraSwitching>();
    }

    /// <summary>
    /// The 12 month pages side by side, 1080 apart, with January in view.
    /// </summary>
    static GameObject Months()
    {
        GameObject months = Make("Months", null, 540, 960);
        for (int i = 0; i < 12; i++)
        {
            // Page i sits at x 540 + 1080 i, so March, with i at 2, is at 2700.
            Make(CultureInfo.InvariantCulture.DateTimeFormat.MonthNames[i], months.transform, 540 + 1080 * i, 960);
        }
        return months;
    }

    static float[] MonthPositions()
    {
        // Gives 0, -1080, ..., -11880: for each month, the negative of its page's offset from
        // January.
        return Enumerable.Range(0, 12).Select(i => -1080f * i).ToArray();
    }

    static void Calendar()
    {
        UI ui = Canvas();
        ui.months = Months();
        ui.monthPositions = MonthPositions();
    }

    static void Holidays()
    {
        GameObject months = Months();
        HolidayManager manager = months.AddComponent<HolidayManager>();
        manager.monthPositions = MonthPositions();
        manager.underlines = new GameObject[12];
        UI ui = Canvas();
        ui.deactivatedColor = new Color(0.5f, 0.5f, 0.5f);
        ui.activatedColor = new Color(1, 0.5f, 0);
        ui.monthNames = new Text[12];
        GameObject names = Make("MonthNames", ui.transform, 540, 1800);
        for (int i = 0; i < 12; i++)
        {
            string name = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames[i];
            // The tabs are 90 apart, from x 45 for January to 1035 for December, each with an
            // underline 30 lower; only January starts coloured and underlined.
            ui.monthNames[i] = Label(name, names.transform, 45 + 90 * i, 1800, name);
            ui.monthNames[i].color = i == 0 ? ui.activatedColor : ui.deactivatedColor;
            manager.underlines[i] = Make("Underline", ui.monthNames[i].transform, 45 + 90 * i, 1770);
            manager.underlines[i].SetActive(i == 0);
        }
        SearchOption search = ui.gameObject.AddComponent<SearchOption>();
        search.months = months;
        search.monthNames = names;
        search.canvas = ui.gameObject;
        search.searchTextField = Make("Search", ui.transform, 540, 1700).AddComponent<InputField>();
        // Made without Make, so it stays out of the scene.
        search.allHolidays = new GameObject("AllHolidays");
    }

    static void Game()
    {
        UI ui = Canvas();
        GameManagement game = Make("GameManager").AddComponent<GameManagement>();
        game.scoreText = Label("Score", ui.transform, 540, 1850);
        // Three life markers at x 80, 180 and 280.
        game.livesObject = Enumerable.Range(0, 3).Select(i => Make("Life " + i, ui.transform, 80 + 100 * i, 1850)).ToArray();
        game.gameoverPanel = Make("GameOver", ui.transform, 540, 960);
        game.gameOverText = Label("GameOverText", game.gameoverPanel.transform, 540, 1000);
        game.setPopSound = Make("Pop").AddComponent<AudioSource>();
        // Fruit prefabs are plain GameObjects kept out of the scene. Their Bubble is child 0,
        // which tap checks, and Instantiate puts clones of them in the scene.
        game.fruits = fruitNames.Select(name =>
        {
            GameObject fruit = new GameObject(name);
            fruit.AddComponent<Animator>();
            fruit.AddComponent<Fruits>().speed = 0.05f;
            Make("Bubble", fruit.transform).AddComponent<Animator>();
            return fruit;
        }).ToArray();
        // The top at y 5 that Frame compares fruit heights with.
        top = Make("Top", null, 0, 5).AddComponent<Collider2D>();
        top.gameObject.tag = "top";
    }
}
