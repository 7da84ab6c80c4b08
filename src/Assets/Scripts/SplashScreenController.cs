/*
 * Stores default game and control modes, then loads the main menu after a three-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class SplashScreenController : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Written on every start, so these defaults replace any earlier saved choice.
        PlayerPrefs.SetString("gameMode", "GamePlay");
        PlayerPrefs.SetString("controlMode", "horizontal");
    }

    // Update is called once per frame
    void Update() {

        StartCoroutine(waitAndRun());

    }

    IEnumerator waitAndRun() {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("MainMenu");
    }
}
