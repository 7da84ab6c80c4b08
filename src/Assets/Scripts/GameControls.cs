/*
 * Forwards on-screen button presses to the object currently tagged "CurrentPiece". It passes the
 * press state, so the piece keeps moving or rotating while a button is held and stops on release.
 */
using UnityEngine;

public class GameControls : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Left(bool press){
		// Looked up on every call rather than cached, because a released piece is retagged
		// "NoCurrent" and control passes to the next one.
		GameObject currPiece = GameObject.FindGameObjectWithTag("CurrentPiece");
		PieceController pc = currPiece.GetComponent<PieceController>();
		pc.GoLeft(press);
	}
	public void Right(bool press){
		GameObject currPiece = GameObject.FindGameObjectWithTag("CurrentPiece");
		PieceController pc = currPiece.GetComponent<PieceController>();
		pc.GoRight(press);
	}
	public void RotateLeft(bool press){
		GameObject currPiece = GameObject.FindGameObjectWithTag("CurrentPiece");
		PieceController pc = currPiece.GetComponent<PieceController>();
		pc.RotateLeft(press);
	}

	public void RotateRight(bool press){
		GameObject currPiece = GameObject.FindGameObjectWithTag("CurrentPiece");
		PieceController pc = currPiece.GetComponent<PieceController>();
		pc.RotateRight(press);
	}
	
	public void Down(bool press){
		GameObject currPiece = GameObject.FindGameObjectWithTag("CurrentPiece");
		PieceController pc = currPiece.GetComponent<PieceController>();
		pc.GoDown(press);
	}
}
