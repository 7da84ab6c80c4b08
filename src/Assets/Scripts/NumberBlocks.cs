using UnityEngine;

public class NumberBlocks : MonoBehaviour {

	private int blocks;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (blocks > 900 && GameObject.Find ("GamePlayScripts").GetComponent<GameOverController> ().isGameOver ()) {
			GameObject.Find ("GamePlayScripts").GetComponent<GeneratePieces>().Stop();
		}
	}

	public void addBlock(){
		blocks += 1;
	}
}
