/*
 * When the game ends, GameOver stops new pieces, switches to the game-over sound and music, copies
 * the score onto the GameOver panel, dims the curtain, shows the continue button and hides the
 * control buttons. The isOver flag makes GameOver run once and lets Update call next when "Action"
 * is pressed. The next method shows a loading prefab, parses the score from txt_points and shows
 * an ad. It then loads NewRecord if the score ranks in the table for the current mode, or MainMenu
 * otherwise. Start must run before GameOver, since it caches home.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour {
	public AudioClip gameOverSound;
	public AudioClip gameOverMusic;
	[SerializeField]
	private GameObject loading;

	private bool isOver;
	GameObject home;

	// Use this for initialization
	void Start () {
		isOver = false;
		// GameObject.Find only locates active objects, so home is cached here before it is hidden;
		// GameOver reactivates it through this reference.
		home = GameObject.Find ("GO_continue");
		home.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Input is ignored until GameOver has set isOver.
		if (isOver)
			if(Input.GetButtonDown("Action")){
				next();
			}
	}

	public void GameOver(){
		if (!isOver) {
			// Stop only clears a flag, so the piece in play stays but no new one spawns.
			GameObject.Find ("GamePlayScripts").GetComponent<GeneratePieces> ().Stop ();
			// Resets any changed time scale so the game-over scene runs at normal speed.
			Time.timeScale = 1;
			gameObject.GetComponent<AudioSource>().PlayOneShot(gameOverSound);
			GameObject.Find("Song").GetComponent<AudioSource>().clip = gameOverMusic;
			GameObject.Find("Song").GetComponent<AudioSource>().Play();
			GameObject GM = GameObject.Find ("GameOver");
			GM.transform.GetChild(1).GetComponent<Text>().text = "GAME OVER";
			GM.transform.GetChild(2).GetComponent<Text>().text = "GAME OVER";
			// Copies the live score label, e.g. "Points: 120", onto the panel.
			GM.transform.GetChild(3).GetComponent<Text>().text = GameObject.Find ("txt_points").GetComponent<Text>().text;
			Image courtain = GameObject.Find("GO_Courtain").GetComponent<Image>();
			Color colorCourtain = courtain.color;
			colorCourtain.a = 0.7f;
			courtain.color = colorCourtain;
			home.SetActive(true);
			home.GetComponent<Image>().color = Color.white;
			home.GetComponent<Button>().interactable = true;
			GameObject.Find ("BarScann").GetComponent<ScanController> ().stopScann();
			GameObject.Find ("left").SetActive(false);
			GameObject.Find ("right").SetActive(false);
			GameObject.Find ("turnLeft").SetActive(false);
			GameObject.Find ("turnRight").SetActive(false);
			GameObject.Find ("down").SetActive(false);
			if(PlayerPrefs.GetString("gameMode") == "NoWall")
				GameObject.Find ("DeadBarCanvas").SetActive (false);
			// Set last, so any later call skips the whole block.
			isOver = true;
		}
	}
	
	public void next(){
		GameObject l = Instantiate (loading);
		if (PlayerPrefs.GetString("controlMode") == "vertical"){
			l.transform.SetParent (GameObject.Find ("CanvasVer").transform, false);
		}else{
			l.transform.SetParent (GameObject.Find ("CanvasHor").transform, false);
		}
		string points = GameObject.Find("txt_points").GetComponent<Text> ().text;
		// "Points: 120" becomes "120"; if parsing fails, TryParse leaves pointsInt at 0.
		points = points.Replace("Points: ",string.Empty);
		int pointsInt;
		int.TryParse (points, out pointsInt);
		GameObject.Find("GamePlayScripts").GetComponent<MenuControl>().ShowAd();
		if (PlayerPrefs.GetString ("gameMode") != "NoWall") {
			// Each mode has its own static ranking, and the score is stored there before NewRecord
			// loads.
			if (RankingClassic.IsRanked (pointsInt)) {
				RankingClassic.SetCurrentPoints (pointsInt);
				Application.LoadLevel ("NewRecord");
			} else {
				Application.LoadLevel ("MainMenu");
			}
		} else {
			if (RankingNoWall.IsRanked (pointsInt)) {
				RankingNoWall.SetCurrentPoints (pointsInt);
				Application.LoadLevel ("NewRecord");
			} else {
				Application.LoadLevel ("MainMenu");
			}
		}
	}

	public bool isGameOver(){
		return isOver;
	}
}
