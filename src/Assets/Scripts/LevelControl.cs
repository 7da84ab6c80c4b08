/*
 * Tracks the level number and the fall-speed factor that new pieces read through GetSpeed, and at
 * start hides the control canvas that doesn't match the saved "controlMode". Accelerate raises
 * Time.timeScale, updates the level label, cycles the camera color and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelControl : MonoBehaviour {
	public float initialFallSpeed = 1;
	public float speedIncrement = 0.1f;
	public AudioClip levelSound;

	private float fallSpeed;
	private int level;
	
	// Use this for initialization
	void Start () {
		fallSpeed = initialFallSpeed;
		level = 1;
		if(PlayerPrefs.GetString("controlMode")=="vertical")
			GameObject.Find ("CanvasHor").SetActive(false);
		else
			GameObject.Find ("CanvasVer").SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Accelerate(){
		Time.timeScale += speedIncrement;
		level += 1;
		GameObject.Find("txt_level").GetComponent<Text>().text = "LEVEL "+level;
		GameObject.Find("Main Camera").GetComponent<ChangeCameraBg>().changeBg();
		Debug.Log ("Color changed, level: "+level);
		gameObject.GetComponent<AudioSource>().PlayOneShot(levelSound);
	}

	public float GetSpeed(){
		return fallSpeed;
	}
}
