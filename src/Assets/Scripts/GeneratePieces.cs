/*
 * Spawns falling pieces. Start puts the seven prefabs in an array, caches the GeneratePoint
 * position and spawns the first piece. Each later GenerateNewPiece call picks a prefab at random,
 * instantiates it there and tags it CurrentPiece. After Stop, calls do nothing.
 */
using UnityEngine;

public class GeneratePieces : MonoBehaviour {

	public GameObject piece_Bar;
	public GameObject piece_Square;
	public GameObject piece_L;
	public GameObject piece_InvL;
	public GameObject piece_Ladder;
	public GameObject piece_InvLadder;
	public GameObject piece_T;

	private Vector2 startPosition;
	private GameObject[] pieces;
	private int nextPiece;
	private bool active;
	
	// Use this for initialization
	void Start () {
		active = true;
		startPosition = GameObject.Find ("GeneratePoint").transform.position;
		pieces = new GameObject[7];
		pieces [0] = piece_Bar;
		pieces [1] = piece_Square;
		pieces [2] = piece_L;
		pieces [3] = piece_InvL;
		pieces [4] = piece_Ladder;
		pieces [5] = piece_InvLadder;
		pieces [6] = piece_T;

		GenerateNewPiece ();
	}

	public void GenerateNewPiece(){
		if (active) {
			// The integer Random.Range excludes its maximum, so the index is 0 to 6.
			nextPiece = Random.Range (0, pieces.Length);
			GameObject newPiece = Instantiate (pieces [nextPiece], startPosition, Quaternion.identity);
			newPiece.tag = "CurrentPiece";
		}
	}

	public void Stop(){
		active = false;
	}
}
