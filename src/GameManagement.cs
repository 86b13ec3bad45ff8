/*
 * Runs the round by spawning random fruits on a timer and copying the static score and lives from
 * Fruits each frame into the score text and life icons. Time.timeScale is set from the game-over
 * and pause flags, and the pause flag is read from UI every frame. The high score is kept in
 * PlayerPrefs under "highscore" and reported to the leaderboard on game over. popSound is copied
 * from the inspector field each frame so that fruits can read it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameManagement : MonoBehaviour {

	public GameObject[] fruits;
	public float timeBetweenSpawns = 0.6f;
	
	public GameObject[] livesObject;

	[HideInInspector]
    public static bool isGameover;
	[HideInInspector]
    public static bool isGamePaused;
    public static int highScore = 0; 
    public GameObject gameoverPanel;
    
    public Text gameOverText;
    
    public static AudioSource popSound;
    public AudioSource setPopSound;

    public Text scoreText;

    string dateTime;

    //random number/index of fruit to be spawned
    int randomFruitIndex;

	int score;
    int lives;
    float randomX;

	void Start () {
		isGameover = false;

        Time.timeScale = 1;

		// The spawn interval is read only here, so changing timeBetweenSpawns later does not
		// change this schedule.
		InvokeRepeating ("Spawn", 0.5f, timeBetweenSpawns);
		lives = 3;

        gameoverPanel.SetActive(false);

        Fruits.lives = 3;
        Fruits.score = 0;

        highScore = PlayerPrefs.GetInt("highscore", 0);
	}

    void Update()
    {
        popSound = setPopSound;

        score = Fruits.score;
        lives = Fruits.lives;
        
        scoreText.text = "SCORE: " + score.ToString("0000");

        // Each branch hides one icon and relies on earlier frames having hidden the higher icons
        // as lives fell through 2 and 1.
        if (lives == 2)
        {
            livesObject[2].gameObject.SetActive(false);
        }
        else if (lives == 1)
        {
            livesObject[1].gameObject.SetActive(false);
        }
        else if (lives <= 0)
        {
            livesObject[0].gameObject.SetActive(false);
            isGameover = true;
        }

		if (isGameover)
		{
            // A time scale of zero stops fruit movement in FixedUpdate and also stops the spawn
            // invoke, which runs on scaled time.
            Time.timeScale = 0;

			gameoverPanel.SetActive (true);

            Leaderboards leaderboardScript = new Leaderboards();

            leaderboardScript.ReportScore(highScore);
        }

        if (isGamePaused)
        {
            Time.timeScale = 0;
        }

        if (!isGameover && !isGamePaused)
        {
            Time.timeScale = 1;
            gameoverPanel.SetActive(false);
        }

        // Clears the game-over flag whenever lives are above zero, so game over holds only while
        // lives are zero or less.
        if (lives>0)
        {
            isGameover = false;
        }

        if (score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetInt("highscore", highScore);
        }
            
        if (score > 15)
        {
            gameOverText.text = "Wow! You got pretty good score!";
        }

        else
        {
            gameOverText.text = "Uh Oh! You got low score! Better luck next time";
        }
        
        isGamePaused = UI.isGamePaused;
        dateTime = System.DateTime.Now.ToString();
        
    }

    void Spawn()
    {
        if (isGameover || isGamePaused)
        {
            return;
        }

        randomFruitIndex = UnityEngine.Random.Range(0, 14);
        randomX = UnityEngine.Random.Range(-2, 2);

        Instantiate(fruits[randomFruitIndex], new Vector3(randomX, -6, 0), Quaternion.identity);
    }
}
