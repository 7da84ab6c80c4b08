/*
 * Each block adds itself to a block count on start and is destroyed once no camera renders it, or
 * when it leaves a trigger tagged "Hell", which also spawns an explosion. In the "NoWall" level,
 * that exit adds 10 to the "DeadBar" slider unless the game is over, and restarts the Hell sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockController : MonoBehaviour {

	[SerializeField]
	private ParticleSystem explosion;
	bool isDetected;
	private Rigidbody2D gameObjectsRigidBody;

	// Use this for initialization
	void Start () {
		GameObject.Find ("GamePlayScripts").GetComponent<NumberBlocks> ().addBlock ();
		isDetected = false;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void DestroyBlock(){
		Instantiate(explosion, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}

	void OnTriggerExit2D (Collider2D col){
		if (col.gameObject.tag == "Hell") {			
			if(Application.loadedLevelName == "NoWall"){
				if(!GameObject.Find("GamePlayScripts").GetComponent<GameOverController>().isGameOver())
					GameObject.Find ("DeadBar").GetComponent<Slider> ().value += 10;
				GameObject.Find("Hell").GetComponent<AudioSource>().Stop();
				GameObject.Find("Hell").GetComponent<AudioSource>().Play();
			}
			DestroyBlock ();
		}
	}

	void OnBecameInvisible(){
		Destroy (gameObject);
	}
}
