/*
 * Moves each spawned fruit upward every physics step at a slowly growing speed. A tap scores a
 * point, plays the shared pop sound, hides the bubble child and sends the fruit downward at three
 * times its base speed. Lives and score are static and shared with GameManagement, which resets
 * them and reads them every frame. A fruit that reaches a "top"-tagged trigger without being
 * tapped costs one life.
 */
using UnityEngine;
using System.Collections;

public class Fruits : MonoBehaviour
{
    public float speed;

    [HideInInspector]
    static public int lives = 3;
    bool isGameover;
    bool isGamePaused;

    GameObject bubble;
    Animator bubbleAnim;
    Animator anim;

    [HideInInspector]
    static public int score;

    bool isClicked;

    AudioSource bubbleSound;

    public float speedFactor = 1;

    void Start()
    {
        bubble = this.gameObject.transform.GetChild(0).gameObject;
        bubbleSound = GameManagement.popSound;
        bubbleAnim = bubble.GetComponent<Animator>();
        anim = GetComponent<Animator>();
    }
    
    void Update()
    {
        isGameover = GameManagement.isGameover;
        isGamePaused = GameManagement.isGamePaused;
        bubbleSound = GameManagement.popSound;
    }

    void FixedUpdate()
    {
        if (isClicked == false)
        {
            transform.Translate(Vector3.up * speed * speedFactor);
        }
        else
        {
            transform.Translate(Vector3.down * speed * 3);
        }

        // Time.time keeps growing, so each step adds more than the last: at 100 seconds of play,
        // each physics step adds 0.005.
        speedFactor += Time.time / 20000;
    }

    void OnMouseDown()
    {
        if (isGameover || isGamePaused)
            return;

        if (isClicked)
            return;

        score ++;
        bubbleSound.Play();

        StartCoroutine("pop");

        if (lives <= 0)
            Handheld.Vibrate();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "top")
        {
            if (isClicked == false)
            {
                lives --;
                PlayerPrefs.SetInt("lives", lives);
            }
        }

    }

    IEnumerator pop()
    {
        bubble.SetActive(false);
        // Once this is set, later taps are ignored, the fruit no longer rises and reaching the top
        // no longer costs a life.
        isClicked = true;
        
        yield return new WaitForSeconds(1f);
    }

}
