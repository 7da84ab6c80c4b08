/*
 * Shows ranking names and points from RankingController and switches between the classic and
 * no-wall lists each time the horizontal axis is pushed fully left or right.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowRanking : MonoBehaviour {

	private bool pushedAxis;
	private string selectedMode;

	// Use this for initialization
	void Start () {
		RankingController.DrawNamesClassic ();
		RankingController.DrawPointsClassic ();
		pushedAxis = false;
		selectedMode = "classic";
	}

	// Update is called once per frame
	void Update () {
		// pushedAxis stays set after a switch, so holding the axis switches only once; it clears
		// when the axis reads exactly zero.
		if (pushedAxis == false) {
			if (Input.GetAxis ("Horizontal") == 1 || Input.GetAxis ("Horizontal") == -1){
				changeMode ();
				pushedAxis = true;
				return;
			}
		}
		if (Input.GetAxis ("Horizontal") == 0) {
			pushedAxis = false;
		}
	}

	public void changeMode() {
		// Any mode other than classic switches back to classic.
		if (selectedMode == "classic") {
			selectedMode = "noWall";
			GameObject.Find ("ModeText").GetComponent<Text> ().text = "No Wall";
			RankingController.DrawNamesNoWall ();
			RankingController.DrawPointsNoWall ();
		} else {
			selectedMode = "classic";	
			GameObject.Find ("ModeText").GetComponent<Text> ().text = "Classic";
			RankingController.DrawNamesClassic ();
			RankingController.DrawPointsClassic ();
		}
	}

}
