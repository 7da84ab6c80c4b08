/*
 * Steers the falling piece: while it is controlled, each physics step cancels gravity and sets
 * velocity straight from input axes and held-button flags, with speeds scaled at start by the
 * level's factor. Touching a "Block" or "Floor" collider releases it: gravity returns, rotation is
 * freed, the piece is retagged and a new piece is requested. A released piece entering the
 * "Deadline" trigger ends the game.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PieceController : MonoBehaviour {
	
	public float fallSpeed = 3.0f;
	public float horizontalSpeed = 7.0f;
	public float rotationSpeed = 70.0f;
	private bool outOfControl;
	private bool readyToFall;
	private Rigidbody2D block;
	Vector3 zRight;
	Vector3 zLeft;
	float speedMultiplier;

	private bool isLeft;
	private bool isRight;
	private bool isRotationLeft;
	private bool isRotationRight;
	private bool isDown;


	// Use this for initialization
	void Start () {
		isLeft = false;
		isRight = false;
		isRotationLeft = false;
		isRotationRight = false;
		readyToFall = false;
		speedMultiplier = GameObject.Find ("GamePlayScripts").GetComponent<LevelControl> ().GetSpeed();
		fallSpeed *= speedMultiplier;
		horizontalSpeed *= speedMultiplier;
		rotationSpeed *= speedMultiplier;
		outOfControl = false;
		zRight = new Vector3 (0, 0, -1);
		zLeft = new Vector3 (0, 0, 1);
		// The last child is active only while the piece is controlled; discontrol deactivates it,
		// and its layer loop skips it.
		gameObject.transform.GetChild (gameObject.transform.childCount - 1).gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		if (!outOfControl) {
			Controll ();
		} else {
			gameObject.GetComponent<Rigidbody2D> ().gravityScale = 1;
		}
		// With one child left, the piece is first released if still controlled, so a new piece is
		// still generated, and then destroyed.
		if (transform.childCount == 1) {
			if(!isOutOfControl())
				discontrol ();
			Destroy (gameObject);
		}
	}

	void Controll(){
		block = gameObject.GetComponent<Rigidbody2D> ();
		block.gravityScale = 0;
		// Velocity is reassigned each step, so input adds to a fresh downward base; holding
		// "Action" or the down button doubles that base.
		if(Input.GetAxis("Action") == 1 || isDown)
			block.velocity = Vector2.down * fallSpeed *2;
		else
			block.velocity = Vector2.down * fallSpeed;
		block.velocity += Vector2.right * Input.GetAxis ("Horizontal") * horizontalSpeed;
		// zRight is negative z, which turns the piece clockwise on screen; zLeft turns it
		// counter-clockwise.
		gameObject.transform.Rotate( zRight * Input.GetAxis("Rotate") * rotationSpeed * Time.deltaTime );
		if (isLeft)
			block.velocity += Vector2.left * horizontalSpeed;
		if (isRight)
			block.velocity += Vector2.right * horizontalSpeed;
		if (isRotationLeft) {
			gameObject.transform.Rotate (zLeft * rotationSpeed * Time.deltaTime);
		}
		if (isRotationRight) {
			gameObject.transform.Rotate (zRight * rotationSpeed * Time.deltaTime);
		}
	}

	public void GoDown(bool press){
		isDown = press;
	}
	public void GoRight(bool press){
		isRight = press;
	}
	public void GoLeft(bool press){
		isLeft = press;
	}
	public void RotateRight(bool press){
		isRotationRight = press;
	}
	public void RotateLeft(bool press){
		isRotationLeft = press;
	}


	public bool isOutOfControl(){
		return outOfControl;
	}


	void discontrol(){
		outOfControl = true;
		gameObject.tag = "NoCurrent";
		// block is assigned in Controll, so this relies on an earlier controlled step.
		block.velocity = Vector3.zero;
		block.constraints = RigidbodyConstraints2D.None;
		gameObject.transform.GetChild (gameObject.transform.childCount-1).gameObject.SetActive (false);
		for (int i=0; i<gameObject.transform.childCount -1; i++) {
			gameObject.transform.GetChild (i).gameObject.layer = 0;
		}
		GameObject.Find ("GamePlayScripts").GetComponent<GeneratePieces> ().GenerateNewPiece ();
	}

	void OnCollisionEnter2D(Collision2D col){
		// The check stops later contacts from releasing the piece again and requesting extra
		// pieces.
		if(!outOfControl){
			if (col.collider.tag == "Block" || col.collider.tag == "Floor") {
				discontrol();
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Deadline" && outOfControl) {
			GameObject.Find ("GamePlayScripts").GetComponent<GameOverController> ().GameOver ();
		}
	}
}
