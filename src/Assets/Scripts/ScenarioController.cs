/*
 * Places the left and right walls at the screen's horizontal edges in world space once at start,
 * keeping their heights.
 */
using UnityEngine;

public class ScenarioController : MonoBehaviour {

    Vector3 stageDimensions;
    
	// Use this for initialization
	void Start () {

        // Top-right screen corner in world units; its x sets the right wall and its negation the
        // left.
        stageDimensions = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        GameObject leftwall = GameObject.Find("LeftWall");
        leftwall.transform.position = new Vector2(-stageDimensions.x , leftwall.transform.position.y);

        GameObject rightwall = GameObject.Find("RightWall");
        rightwall.transform.position = new Vector2(stageDimensions.x, rightwall.transform.position.y);
    }
	
	// Update is called once per frame
	void Update () {
	}
}
