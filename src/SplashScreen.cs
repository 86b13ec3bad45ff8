/*
 * Waits three seconds, sets the Animator's "Fade out" bool so the fade can play, then loads the
 * "Menu" scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

    Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        StartCoroutine("splash");
	}

    IEnumerator splash()
    {
        yield return new WaitForSeconds(3f);
        anim.SetBool("Fade out", true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Menu");
    }

}
