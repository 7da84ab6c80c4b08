/*
 * Handles menu buttons across scenes. On MainMenu, Start labels the play buttons from the saved
 * mode; on Controls, it sets the control toggle. The askForLevel method plays a click, shows a
 * loading prefab and sets nextLevel and changeLevel. Update then calls loadLevel each frame, and
 * the scene loads only once the AudioSource is silent, so the click is heard. Other methods save
 * gameMode or controlMode to PlayerPrefs, or show an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MenuControl : MonoBehaviour {

	public AudioClip buttonSound;
	[SerializeField]
	private ParticleSystem explosion;
	[SerializeField]
	private GameObject loading;
	private bool changeLevel;
	private string nextLevel;
	private string selectedMode = "GamePlay";
	private bool pushedAxis;

	// Use this for initialization
	void Start () {
		changeLevel = false;
		// Replaces the "GamePlay" default; any stored value other than "NoWall" is labelled
		// Classic.
		selectedMode = PlayerPrefs.GetString ("gameMode");
		pushedAxis = false;
		if (Application.loadedLevelName == "MainMenu") {
			Text pb1 = GameObject.Find ("playButton1").GetComponent<Text> ();
			Text pb2 = GameObject.Find ("playButton2").GetComponent<Text> ();
			string txt;
			if (selectedMode != "NoWall")
				txt = "Classic";
			else
				txt = "No Walls";
			pb1.text = txt;
			pb2.text = txt;
		} else if (Application.loadedLevelName == "Controls"){
			// Option2 marks vertical control and Option1 any other value.
			if (PlayerPrefs.GetString("controlMode") == "vertical"){
				GameObject.Find("Option2").GetComponent<Toggle>().isOn = true;
			}
			else{
				GameObject.Find("Option1").GetComponent<Toggle>().isOn = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (changeLevel)
			loadLevel ();
	
	}

	public void askForLevel(string levelname){
		playSound ();
		GameObject l = Instantiate (loading);
		// Gameplay scenes have separate vertical and horizontal canvases, chosen by the saved
		// control mode.
		if (Application.loadedLevelName == "GamePlay" || Application.loadedLevelName == "NoWall") {
			if (PlayerPrefs.GetString("controlMode") == "vertical"){
				l.transform.SetParent (GameObject.Find ("CanvasVer").transform, false);
			}else{
				l.transform.SetParent (GameObject.Find ("CanvasHor").transform, false);
			}
		} else {
			l.transform.SetParent (GameObject.Find ("Canvas").transform, false);
		}
		l.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, -1);
		// One play button serves both modes: GamePlay is swapped for the NoWall scene when that
		// mode is selected.
		if (levelname == "GamePlay" && selectedMode == "NoWall")
			levelname = "NoWall";
		nextLevel = levelname;
		changeLevel = true;
	}

	void loadLevel(){
		// Retried every frame by Update until the click sound ends.
		if (!gameObject.GetComponent<AudioSource> ().isPlaying) {
			changeLevel = false;
			// Resets time scale so the next scene does not inherit a changed value.
			Time.timeScale = 1;
			Application.LoadLevel (nextLevel);
		}
	}

	void playSound(){
		// Skips the click while another sound plays, so clicks never overlap.
		if (!gameObject.GetComponent<AudioSource> ().isPlaying)
			gameObject.GetComponent<AudioSource> ().PlayOneShot (buttonSound);
	}

	public void changeMode(){
		Text pb1 = GameObject.Find ("playButton1").GetComponent<Text> ();
		Text pb2 = GameObject.Find ("playButton2").GetComponent<Text> ();
		string txt;
		if (selectedMode != "NoWall") {
			selectedMode = "NoWall";
			txt = "No Walls";
		} else {
			selectedMode = "GamePlay";
			txt = "Classic";
		}
		PlayerPrefs.SetString ("gameMode", selectedMode);
		pb1.text = txt;
		pb2.text = txt;

	}

	public void changeControlMode(string controlMode){
		PlayerPrefs.SetString ("controlMode", controlMode);

	}

	public void ShowAd(){
		if (Advertisement.IsReady ()) {
			Advertisement.Show();
		}
	}
}
