/*
 * Each frame eases the camera background part of the way toward a target color. When the
 * background equals one of the four colors, the target moves on in the order 1, 2, 3, 4, then 1
 * again.
 */
using UnityEngine;

public class ColorTransition : MonoBehaviour {
	public Color Color1;
	public Color Color2;
	public Color Color3;
	public Color Color4;
	public float smooth;

	public Color now;
	
	void Awake(){
		now = Color1;
	}
	
	void Update () {
		GetComponent<Camera>().backgroundColor = Color.Lerp(GetComponent<Camera>().backgroundColor, now, Time.deltaTime * smooth);
		if (GetComponent<Camera>().backgroundColor == Color1) {
			now = Color2;
		}else if(GetComponent<Camera>().backgroundColor == Color2) {
			now = Color3;
		}else if(GetComponent<Camera>().backgroundColor == Color3) {
			now = Color4;
		}else if(GetComponent<Camera>().backgroundColor == Color4) {
			now = Color1;
		}
	}
}
