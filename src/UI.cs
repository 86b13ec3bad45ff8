/*
 * Runs a menu screen: it shows a stored high score and today's date, scrolls a strip of month
 * pages to a chosen month, recolours month labels, and pauses, resumes or changes scenes. A month
 * choice goes through ChangeMonthPosition, which starts the lerp coroutine. That coroutine raises
 * one moveTo flag for 0.7 seconds, and while the flag is up Update eases the months object toward
 * that month's x in monthPositions and stores the month's 0-based index in currentPos. After a
 * short delay lerp snaps the object to that x plus 540. The static Instance lets
 * ChangeColorMonthNames reach the labels without a reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour {

    /// <summary>
    /// Public and static, so it can be read without a reference to this component; only Pause and
    /// Play set it, together with Time.timeScale.
    /// </summary>
    public static bool isGamePaused;
    public GameObject months;
    /// <summary>
    /// Shared SmoothDamp velocity for every month branch; switching target mid-move carries the
    /// current speed into the new ease.
    /// </summary>
    public float vel;
    int highScore;

    /// <summary>
    /// X targets indexed 0 to 11, January first; needs at least 12 entries because lerp and Update
    /// index it by month - 1.
    /// </summary>
    public float[] monthPositions;
    public Text highScoreText;
    public Text dateTimeText;
    int monthInt;
    string dateTime;
    string month;
    /// <summary>
    /// Index of the last month moved to, starting at 0; ChangeMonthPosition compares it with
    /// monthNum - 1 to ignore the current month.
    /// </summary>
    float currentPos;
    float lerpedPosition;

    public Text[] monthNames;
    /// <summary>
    /// Set in Awake, so the last UI to wake is the one the static method uses; it stays null until
    /// a UI has woken.
    /// </summary>
    public static UI Instance;
    System.DateTime dateValue;

    public Color deactivatedColor;
    public Color activatedColor;



    /// <summary>
    /// One flag per month, index = month - 1; if more than one is raised, Update serves the lowest
    /// index first.
    /// </summary>
    bool[] moveTo = new bool[12];

    // Use this for initialization
    void Start () {
        // Time.timeScale is global and survives scene loads, so it is reset here in case the
        // screen was left while paused.
        Time.timeScale = 1;
        isGamePaused = false;
        currentPos = 0;
        // Read once per scene start; a high score saved later appears only after the scene
        // reloads.
        highScore = PlayerPrefs.GetInt("highscore", 0);
    }

    private void Awake()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update () {
        dateValue = System.DateTime.Now;
        monthInt = dateValue.Month;
        if (highScoreText != null)
        {
            // "0000" pads to four digits, e.g. 42 shows "High Score: 0042", while 12345 keeps all
            // five digits.
            highScoreText.text = "High Score: " + highScore.ToString("0000");
        }
        if (dateTimeText != null)
        {
            // The month string is set by the switch below, so this shows the previous frame's
            // abbreviation; on the first frame it is still null and concatenates as empty. The
            // year is fixed literal text, not taken from the clock.
            dateTimeText.text = dateValue.Day + " " + month + ", 2018";
        }
        switch (monthInt) {
            case 1:
                month = "Jan";
                break;
            case 2:
                month = "Feb";
                break;
            case 3:
                month = "Mar";
                break;
            case 4:
                month = "Apr";
                break;
            case 5:
                month = "May";
                break;
            case 6:
                month = "Jun";
                break;
            case 7:
                month = "Jul";
                break;
            case 8:
                month = "Aug";
                break;
            case 9:
                month = "Sep";
                break;
            case 10:
                month = "Oct";
                break;
            case 11:
                month = "Nov";
                break;
            case 12:
                month = "Dec";
                break;
        }
        // if move to january
        if (moveTo[0]) {
            //if january is not scrolled
            if (currentPos < 0)
            {
                // January does not ease like the other months. Depending on the sign of currentPos
                // it either slides 5 units per second, scaled by deltaTime, or jumps 5000 units in
                // one frame, and only while x is below monthPositions[0].
                if (months.transform.position.x < monthPositions[0])
                {
                    months.transform.Translate(Vector3.left * 5 * Time.deltaTime);
                }
            }
            //it is scrolled
            if (currentPos > 0)
            {

                if (months.transform.position.x < monthPositions[0])
                {
                    months.transform.Translate(Vector2.right * 5000);
                }
            }
            //reset current position
            currentPos = 0;

        }
        else if (moveTo[1])
        {
            // The smoothing time of 0.7 equals the time lerp keeps the flag up, so the ease runs
            // roughly to completion before the flag drops.
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[1], ref vel, 0.7f), months.transform.position.y);
            currentPos = 1;
        }
        else if (moveTo[2])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[2], ref vel, 0.7f), months.transform.position.y);
            currentPos = 2;
        }
        else if (moveTo[3])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[3], ref vel, 0.7f), months.transform.position.y);
            currentPos = 3;
        }
        else if (moveTo[4])
        {
            // Already resting on May's page.
            if (months.transform.position.x == monthPositions[4] + 540)
            {
                return;
            }
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[4], ref vel, 0.7f), months.transform.position.y);
            currentPos = 4;

        }
        else if (moveTo[5])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[5], ref vel, 0.7f), months.transform.position.y);
            currentPos = 5;
        }
        else if (moveTo[6])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[6], ref vel, 0.7f), months.transform.position.y);
            currentPos = 6;
        }
        else if (moveTo[7])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[7], ref vel, 0.7f), months.transform.position.y);
            currentPos = 7;
        }
        else if (moveTo[8])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[8], ref vel, 0.7f), months.transform.position.y);
            currentPos = 8;
        }
        else if (moveTo[9])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[9], ref vel, 0.7f), months.transform.position.y);
            currentPos = 9;
        }
        else if (moveTo[10])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[10], ref vel, 0.7f), months.transform.position.y);
            currentPos = 10;
        }
        else if (moveTo[11])
        {
            months.transform.position = new Vector2(Mathf.SmoothDamp(months.transform.position.x, monthPositions[11], ref vel, 0.7f), months.transform.position.y);
            currentPos = 11;
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so with timeScale at 0 a running lerp or splash wait stalls
    /// until Play restores it.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        isGamePaused = true;
    }

    public void Play()
    {
        Time.timeScale = 1;
        isGamePaused = false;
    }

    public void GotoScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// monthNum runs from 1 to 12. Since currentPos is 0-based, the first test returns early when
    /// the chosen month is already current, and numbers outside 1 to 12 fall through the switch and
    /// do nothing.
    /// </summary>
    public void ChangeMonthPosition(int monthNum)
    {
        if (monthNum == currentPos + 1)
        {
            return;
        }
        switch (monthNum)
        {
            case 1:
                StartCoroutine(lerp(monthNum));
                break;
            case 2:
                StartCoroutine(lerp(monthNum));
                break;
            case 3:
                StartCoroutine(lerp(monthNum));
                break;
            case 4:
                StartCoroutine(lerp(monthNum));
                break;
            case 5:
                StartCoroutine(lerp(monthNum));
                break;
            case 6:
                StartCoroutine(lerp(monthNum));
                break;
            case 7:
                StartCoroutine(lerp(monthNum));
                break;
            case 8:
                StartCoroutine(lerp(monthNum));
                break;
            case 9:
                StartCoroutine(lerp(monthNum));
                break;
            case 10:
                StartCoroutine(lerp(monthNum));
                break;
            case 11:
                StartCoroutine(lerp(monthNum));
                break;
            case 12:
                StartCoroutine(lerp(monthNum));
                break;
        }
    }

    IEnumerator lerp (int month)
    {
        // Captured before the flag is raised, because Update overwrites currentPos during the 0.7
        // second ease.
        float startPos = currentPos;
        moveTo[month - 1] = true;
        yield return new WaitForSeconds(0.7f);
        moveTo[month - 1] = false;
        Debug.Log("Current Position(Starts from 0): " + startPos);
        Debug.Log("Month to go to(Starts from 1): " + month);
        // Moving back, e.g. from index 5 to month 2 (5 > 1), waits 2 seconds before the snap;
        // moving forward, e.g. from 0 to month 3, Update has set currentPos to 2, which is less
        // than 3, so the snap comes after 0.2 seconds.
        if (startPos > month -1)
        {
            yield return new WaitForSeconds(2f);
            months.transform.position = new Vector2(monthPositions[month - 1] + 540, months.transform.position.y);

        }
        else if(currentPos < month)
        {
            yield return new WaitForSeconds(0.2f);
            months.transform.position = new Vector2(monthPositions[month - 1] + 540, months.transform.position.y);
        }
    }

    /// <summary>
    /// Takes a 0-based index, unlike ChangeMonthPosition: 0 lights the first label. Any value
    /// outside 0 to 11 greys out all twelve, and monthNames needs at least 12 entries.
    /// </summary>
    public static void ChangeColorMonthNames (int monthNumber)
    {
        for (int i = 0; i < 12; i++)
        {
            if (i != monthNumber)
            {
                Instance.monthNames[i].color = Instance.deactivatedColor;
            }
            else if (i == monthNumber)
            {
                Instance.monthNames[i].color = Instance.activatedColor;
            }
        }
    }
}
