/*
 * Cycles the attached camera's background through ten fixed colors, one step per changeBg call.
 */
using UnityEngine;

public class ChangeCameraBg : MonoBehaviour {

	private int actual;
	private Color[] colors;

	// Use this for initialization
	void Start () {
		actual = 0;
		colors = new Color[10];
		colors [0] = new Color (0, 0.26f, 0.21f);
		colors [1] = new Color (0.21f, 0.26f, 0);
		colors [2] = new Color (0.19f, 0, 0.26f);
		colors [3] = new Color (0.26f, 0, 0);
		colors [4] = new Color (0.14f, 0.26f, 0);
		colors [5] = new Color (0, 0.25f, 0.26f);
		colors [6] = new Color (0.21f, 0, 0.26f);
		colors [7] = new Color (0.26f, 0.15f, 0);
		colors [8] = new Color (0.6f, 0, 0.26f);
		colors [9] = new Color (0.11f, 0.26f, 0);
	}

	public void changeBg(){
		// The index wraps past 9 to 0, so the first call shows colors[1] and the tenth shows
		// colors[0].
		actual += 1;
		if (actual > 9)
			actual = 0;
		gameObject.GetComponent<Camera>().backgroundColor = colors[actual];
	}
}
