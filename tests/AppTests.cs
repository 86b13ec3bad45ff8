// Each test starts the app through the host, as a person would, and feeds it commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static state such as Time.timeScale, Fruits.score, Fruits.lives and the console
/// writer, which is why the assembly attribute above turns off parallel test runs.
/// </summary>
public class AppTests
{
    /// <summary>
    /// Runs the commands and returns what the app printed meanwhile.
    /// </summary>
    static string Run(params string[] commands)
    {
        // The current console writer is kept so the finally block can put it back even when a
        // command throws; otherwise later output would go into this run's StringWriter.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                // Only the word "start" goes to Host.Start; every other string, waits and typing
                // included, is passed to Host.Command unchanged and in order.
                if (command == "start")
                {
                    Host.Start();
                }
                else
                {
                    Host.Command(command);
                }
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        // Only what was printed during these commands comes back, so a test can call Run again
        // between assertions and check each step's output on its own.
        return output.ToString();
    }

    /// <summary>
    /// A new run, past the splash, in the scene named.
    /// </summary>
    static string Launch(string scene, params string[] commands)
    {
        // Five seconds clear the splash, which opens the menu just after four seconds, before the
        // scene jump; caller commands follow, so Launch("Game", "wait 2") means seven seconds
        // after start.
        return Run(new[] { "start", "wait 5", "Canvas.GotoScene " + scene }.Concat(commands).ToArray());
    }

    static string Label(string name)
    {
        // A missing object or missing Text component makes the test throw here rather than fail an
        // assertion.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static IEnumerable<GameObject> Fruits()
    {
        // Fruits are told apart from other objects by carrying the global Fruits component.
        return Engine.Objects().Where(gameObject => gameObject.GetComponent<Fruits>() != null);
    }

    static string FruitPositions()
    {
        // Only y coordinates are joined, so two strings match when the same fruits, in the same
        // order, have not moved vertically.
        return string.Join(" ", Fruits().Select(fruit => fruit.transform.position.y));
    }

    [Fact]
    public void SplashFadesAtThreeSecondsAndOpensTheMenuAtFour()
    {
        // At 2.95 s the fade flag is still off and at 3.05 s it is on; the menu is absent at 3.9 s
        // and present by 4.1 s.
        Run("start", "wait 2.95");
        Animator splash = GameObject.Find("Splash").GetComponent<Animator>();
        Assert.False(splash.GetBool("Fade out"));
        Run("wait 0.1");
        Assert.True(splash.GetBool("Fade out"));
        Assert.DoesNotContain("scene: Menu", Run("wait 0.85"));
        Assert.Contains("scene: Menu", Run("wait 0.2"));
    }

    [Fact]
    public void CoroutinesWaitOnScaledTime()
    {
        Run("start");
        // With the time scale at zero, five seconds of waiting bring no menu, so the splash timing
        // uses scaled time; the scale is restored before the test ends.
        Time.timeScale = 0;
        Assert.DoesNotContain("scene: Menu", Run("wait 5"));
        Time.timeScale = 1;
        Assert.Contains("scene: Menu", Run("wait 4.1"));
    }

    [Fact]
    public void MenuShowsHighScoreDateAndSpecialityAfterStart()
    {
        string output = Run("start", "wait 5");
        DateTime now = DateTime.Now;
        Assert.DoesNotContain("error", output);
        Assert.Equal("High Score: 0000", Label("HighScore"));
        // Day and invariant month abbreviation follow today's date while the year stays 2018; on
        // the 5th of March the label reads "5 Mar, 2018".
        Assert.Equal(now.Day + " " + now.ToString("MMM", CultureInfo.InvariantCulture) + ", 2018", Label("Date"));
        Assert.NotEqual("", Label("Speciality"));
    }

    [Fact]
    public void GotoSceneLoadsKnownScenesOnly()
    {
        // An unknown scene prints an error and leaves the scene loaded before it in place.
        Assert.Contains("error: Scene 'Nowhere'", Launch("Nowhere"));
        Assert.NotNull(GameObject.Find("Leaderboards"));
        Assert.Contains("scene: Menu", Run("Canvas.GotoScene Menu"));
    }

    [Fact]
    public void ToggleCamSwitchesBackToFrontAndFrontToBack()
    {
        Launch("Menu");
        // Trim removes the line break after the printed text; starting from back, two toggles give
        // front, then back.
        Assert.Equal("AR camera: front", Run("ARCamera.ToggleCam").Trim());
        Assert.Equal("AR camera: back", Run("ARCamera.ToggleCam").Trim());
    }

    [Fact]
    public void CalendarEasesThenLandsAndIgnoresTheShownPageAndThirteen()
    {
        // After 0.65 s the move is still under way between 0 and -2160; by 0.95 s it lands exactly
        // on -1620.
        Launch("Calendar", "Canvas.ChangeMonthPosition 3", "wait 0.65");
        Transform months = GameObject.Find("Months").transform;
        Assert.InRange(months.position.x, -2160, 0);
        Run("wait 0.3");
        Assert.Equal(-1620, months.position.x);
        // Asking for the page already shown, or for 13, prints no error and leaves x unchanged.
        Assert.DoesNotContain("error", Run("Canvas.ChangeMonthPosition 3", "Canvas.ChangeMonthPosition 13", "wait 0.3"));
        Assert.Equal(-1620, months.position.x);
        Run("Canvas.ChangeMonthPosition 2", "wait 2.5");
        Assert.NotEqual(-540, months.position.x);
        Run("wait 0.3");
        Assert.Equal(-540, months.position.x);
        Run("Canvas.ChangeMonthPosition 5", "wait 0.35");
        Assert.InRange(months.position.x, -3780, -1000);
        // A request made mid-move takes over: heading toward page 5, asking for page 1 turns x
        // back and it lands on 540.
        Run("wait 0.6", "Canvas.ChangeMonthPosition 1");
        Assert.True(months.position.x > -3780);
        Run("wait 2.8");
        Assert.Equal(540, months.position.x);
    }

    [Fact]
    public void MonthTabMovesToTheMonthAndMarksOnlyItsName()
    {
        // The month tab moves the months at once, with no wait before x reads -3780.
        Launch("Holidays", "Months.ChangePosition 4");
        Assert.Equal(-3780, GameObject.Find("Months").transform.position.x);
        UI ui = GameObject.Find("Canvas").GetComponent<UI>();
        for (int i = 0; i < 12; i++)
        {
            // Index 4 alone has its first child active and the activated colour; every other name
            // is deactivated.
            Assert.Equal(i == 4, ui.monthNames[i].transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(i == 4 ? ui.activatedColor : ui.deactivatedColor, ui.monthNames[i].color);
        }
    }

    [Fact]
    public void SearchPlacesOneHolidayListUntilTheFieldIsEmptied()
    {
        // Searching twice still leaves one list clone, under Canvas at (540, 810), with both month
        // views gone.
        Launch("Holidays", "type Diwali", "Canvas.Search", "Canvas.Search");
        Assert.Null(GameObject.Find("Months"));
        Assert.Null(GameObject.Find("MonthNames"));
        GameObject list = Assert.Single(Engine.Objects(), gameObject => gameObject.name == "AllHolidays(Clone)");
        Assert.Same(GameObject.Find("Canvas").transform, list.transform.parent);
        Assert.Equal((540f, 810f), (list.transform.position.x, list.transform.position.y));
        // "type" with no text empties the field, which brings the month views back and removes the
        // list.
        Run("type");
        Assert.NotNull(GameObject.Find("Months"));
        Assert.NotNull(GameObject.Find("MonthNames"));
        Assert.Null(GameObject.Find("AllHolidays(Clone)"));
    }

    [Fact]
    public void TapScoresOnceAndMissedFruitsEndTheGame()
    {
        Assert.Contains("sound: Pop", Launch("Game", "wait 2", "tap"));
        Fruits().Single(fruit => !fruit.transform.GetChild(0).gameObject.activeSelf).SendMessage("OnMouseDown");
        Run("wait 0.02");
        Assert.Equal("SCORE: 0001", Label("Score"));
        // Lives are static; waiting in 0.05 s steps until one fruit is missed, plus one more step,
        // leaves only Life 2 removed.
        while (global::Fruits.lives == 3)
        {
            Run("wait 0.05");
        }
        Run("wait 0.05");
        Assert.Equal(new[] { true, true, false }, new[] { "Life 0", "Life 1", "Life 2" }.Select(life => GameObject.Find(life) != null));
        // Ten more seconds end the game: score 1 gets the low-score message, all life icons go and
        // 1 is saved as the high score.
        Run("wait 10");
        Assert.Equal("Uh Oh! You got low score! Better luck next time", Label("GameOverText"));
        Assert.DoesNotContain(Engine.Objects(), gameObject => gameObject.name.StartsWith("Life"));
        Assert.Equal(1, PlayerPrefs.GetInt("highscore", 0));
        // Positions taken after game over must not change a second later, so fruits stop moving.
        string stopped = FruitPositions();
        Run("wait 1");
        Assert.Equal(stopped, FruitPositions());
        Run("Canvas.GotoScene Menu");
        Assert.Equal("High Score: 0001", Label("HighScore"));
        Assert.Contains("LEADERBOARD_ID_PLACEHOLDER: 1", Run("Leaderboards.OnLeaderboardClick"));
    }

    [Fact]
    public void GameOverMessagePraisesAboveFifteen()
    {
        Launch("Game");
        Text message = GameObject.Find("GameManager").GetComponent<GameManagement>().gameOverText;
        // Score is set directly; 15 still gets the low message and 16 the praise, so praise needs
        // a score above 15.
        global::Fruits.score = 15;
        Run("wait 0.05");
        Assert.StartsWith("Uh Oh!", message.text);
        global::Fruits.score = 16;
        Run("wait 0.05");
        Assert.Equal("Wow! You got pretty good score!", message.text);
    }

    [Fact]
    public void PauseFreezesFruitsAndSpawningUntilPlay()
    {
        // Positions taken while paused stay the same for two seconds and change within 0.5 s of
        // Play.
        Launch("Game", "wait 2", "Canvas.Pause", "wait 0.1");
        string paused = FruitPositions();
        Run("wait 2");
        Assert.Equal(paused, FruitPositions());
        Run("Canvas.Play", "wait 0.5");
        Assert.NotEqual(paused, FruitPositions());
    }

    [Fact]
    public void LeaderboardSignsInShowsTheBoardAndRefusesScoresWhenSignedOut()
    {
        Launch("Menu");
        Assert.Equal("Login Success!!", Label("LoginText"));
        Assert.Contains("leaderboards:", Run("Leaderboards.OnLeaderboardClick"));
        Assert.Equal("Leaderboard UI Called", Label("LoginText"));
        Run("Leaderboards.SignOut");
        Assert.Equal("Logged out", Label("LoginText"));
        // A score reported while signed out must not show up after opening the board signs the
        // player in again.
        new Leaderboards().ReportScore(9999);
        string board = Run("Leaderboards.OnLeaderboardClick");
        Assert.Equal("Login Success!!", Label("LoginText"));
        Assert.Contains("leaderboards:", board);
        Assert.DoesNotContain("9999", board);
    }

    [Fact]
    public void ReminderIsScheduledOncePerInstall()
    {
        string output = Launch("Menu", "Canvas.GotoScene Menu");
        // Entering the menu twice in one run must still schedule the reminder only once.
        Assert.Single(output.Split('\n'), line => line.StartsWith("notification 1 scheduled in 10 s: \"Hello!\" \"See what's special today!\", ticker \"New notification arrived!\", every 24 h, auto-cancel"));
    }
}
