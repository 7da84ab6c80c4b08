/*
 * Moves a scan line from start toward end and casts a ray to its right every frame. When there are
 * ten or more hits, each hit object runs DestroyBlock and scores 10 points. Every 1000 points
 * triggers Accelerate and resets that counter, while the displayed total keeps growing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScanController : MonoBehaviour {

	public Transform start;
	public Transform end;
	public float speed = 7f;
	public AudioClip laserSound;

	int points;
	int speedPoints;

	// Use this for initialization
	void Start () {
		transform.position = start.transform.position;
	}

	// Update is called once per frame
	void Update () {
		// A coroutine starts every frame; each one moves one step or, at the end, waits half a
		// second and snaps back to start.
		StartCoroutine (moveScann());
		RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, transform.right,100f);

		// Twelve hits add 120 to both totals.
		if (hits.Length >= 10) {
			foreach (RaycastHit2D hit in hits) {
				hit.collider.gameObject.SendMessage("DestroyBlock");
				points += 10;
				speedPoints += 10;
			}
			gameObject.GetComponent<AudioSource>().PlayOneShot(laserSound);
			GameObject.Find("txt_points").GetComponent<Text>().text = "Points: "+points;
		}
		if (speedPoints >= 1000) {
			GameObject.Find("GamePlayScripts").GetComponent<LevelControl>().Accelerate();
			speedPoints = 0;
		}

	}

	public void stopScann(){
		transform.position = start.position;
		speed = 0;
	}

	public void starScann(){
		transform.position = start.position;
		speed = 7;
	}

	IEnumerator moveScann(){
		if (transform.position != end.transform.position) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, end.position, step);
		} else {
			yield return new WaitForSeconds(0.5f);
			transform.position = start.position;
		}
	}
}
