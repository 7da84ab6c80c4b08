/*
 * Toggles pause when the "Pause" button goes down, or after PressPause sets a flag that the next
 * Update consumes. Pausing stores Time.timeScale and sets it to 0; resuming restores the stored
 * value, so level speed-ups survive a pause. Each toggle shows or hides the pause label, a
 * translucent curtain and the home and continue buttons. It also flips the pause button's
 * interactability and, in "NoWall" mode, the dead bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseController : MonoBehaviour {
	private bool isPaused;
	private float currentTime;
	private bool IsPausePressed;
	private GameObject confirmation;
	private GameObject deadbar;

	// Use this for initialization
	void Start () {
		currentTime = Time.timeScale;
		isPaused = false;
		IsPausePressed = false;
		// Both lookups happen here, before anything is hidden, because GameObject.Find skips
		// inactive objects; later toggles use these cached references.
		if (PlayerPrefs.GetString ("gameMode") == "NoWall") {
			deadbar = GameObject.Find("DeadBarCanvas");
		}
		confirmation = GameObject.Find ("ConfirmExit");
		confirmation.SetActive (false);
	}
		
	public void ShowConfirmation(bool show){
		confirmation.SetActive (show);
	}

	public void PressPause(){
		IsPausePressed = true;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Pause") || IsPausePressed) {
			if (isPaused) {
				// The flag is cleared in both branches, so one press toggles exactly once.
				IsPausePressed = false;
				Time.timeScale = currentTime;
				GameObject PAUSE = GameObject.Find ("Pause");
				// Children 1 and 2 both carry the label; a single space blanks them.
				PAUSE.transform.GetChild (1).GetComponent<Text> ().text = " ";
				PAUSE.transform.GetChild (2).GetComponent<Text> ().text = " ";
				Image courtain = GameObject.Find ("P_Courtain").GetComponent<Image> ();
				GameObject home = GameObject.Find ("P_home");
				GameObject goon = GameObject.Find ("P_continue");
				Color colorCourtain = courtain.color;
				// Zero alpha hides the curtain, and the same transparent color is reused for the
				// buttons so they vanish with it.
				colorCourtain.a = 0f;
				courtain.color = colorCourtain;
				home.GetComponent<Image> ().color = colorCourtain;
				home.GetComponent<Button> ().interactable = false;
				goon.GetComponent<Image> ().color = colorCourtain;
				goon.GetComponent<Button> ().interactable = false;
				GameObject b = GameObject.Find ("pauseButton");
				b.GetComponent<Button> ().interactable = true;
				if(PlayerPrefs.GetString("gameMode") == "NoWall")
					deadbar.SetActive(true);
			} else {
				IsPausePressed =false;
				currentTime = Time.timeScale;
				Time.timeScale = 0;
				GameObject PAUSE = GameObject.Find ("Pause");
				PAUSE.transform.GetChild (1).GetComponent<Text> ().text = "PAUSE";
				PAUSE.transform.GetChild (2).GetComponent<Text> ().text = "PAUSE";
				Image courtain = GameObject.Find ("P_Courtain").GetComponent<Image> ();
				GameObject home = GameObject.Find ("P_home");
				GameObject goon = GameObject.Find ("P_continue");
				Color colorCourtain = courtain.color;
				colorCourtain.a = 0.7f;
				courtain.color = colorCourtain;
				home.GetComponent<Image> ().color = Color.white;
				home.GetComponent<Button> ().interactable = true;
				goon.GetComponent<Image> ().color = Color.white;
				goon.GetComponent<Button> ().interactable = true;
				GameObject b = GameObject.Find ("pauseButton");
				b.GetComponent<Button>().interactable = false;
				if(PlayerPrefs.GetString("gameMode") == "NoWall")
					deadbar.SetActive(false);
			}
			isPaused=!isPaused;
		}
	}
}
