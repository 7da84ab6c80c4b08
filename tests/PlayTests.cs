/*
 * Plays the game scenes through the shared fixture: steering pieces with keys and on-screen
 * buttons, building rows of squares directly to test the scanning bar, and driving game over,
 * record saving, the NoWall dead bar and the pause screen. Time advances 0.02 s times
 * Time.timeScale per frame, so waits are game seconds. Tests that change timeScale rely on
 * Game.Open resetting it to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("game")]
public class PlayTests {
	public PlayTests(Game game) {
	}

	// Stops new pieces and stacks layers of five squares, a full row each, with one square more on top.
	static GameObject Stack(int layers) {
		// Stopping the generator and destroying the falling piece leaves only the squares built
		// here in play.
		GeneratePieces pieces = GameObject.Find("GamePlayScripts").GetComponent<GeneratePieces>();
		pieces.Stop();
		Object.Destroy(GameObject.FindGameObjectWithTag("CurrentPiece"));
		GameObject square = null;
		// Squares go five to a row at x = -4, -2, 0, 2, 4, rows 2 apart from y = -8.9; the loop's
		// extra step adds one on top. For layers = 1 that is six squares, the last at (-4, -6.9).
		for (int i = 0; i <= 5 * layers; i++)
			square = Object.Instantiate(pieces.piece_Square, new Vector3(i % 5 * 2 - 4, i / 5 * 2 - 8.9f), Quaternion.identity);
		// The returned square is the extra one above the full rows.
		return square;
	}

	[Fact]
	public void PlayDropsPiecesThatAreSteeredUntilTheyLand() {
		Game.Open("MainMenu");
		Assert.Contains("scene GamePlay", Game.Run("click play", "wait 0.04"));
		Transform piece = GameObject.FindGameObjectWithTag("CurrentPiece").transform;
		Vector3 at = piece.position;
		Assert.Equal(GameObject.Find("GeneratePoint").transform.position.ToString(), at.ToString());
		// Holding for 0.3 s is 15 frames; the asserted 2.1 units and -21 degrees amount to about
		// 0.14 units and -1.4 degrees a frame.
		Game.Run("key Horizontal 1", "key Rotate 1", "wait 0.3", "key Horizontal 0", "key Rotate 0");
		Assert.Equal(at.x + 2.1f, piece.position.x, 0.1f);
		Assert.Equal(-21, piece.eulerAngles.z, 0.1f);
		at = piece.position;
		// Holding Action for 0.5 s drops the piece 3 units.
		Game.Run("key Action 1", "wait 0.5", "key Action 0");
		Assert.Equal(at.y - 3, piece.position.y, 0.1f);
		at = piece.position;
		// The on-screen buttons undo the move and the turn and push the piece 1.8 units down in
		// 0.3 s.
		Game.Run("press left", "press turnLeft", "press down", "wait 0.3", "release left", "release turnLeft", "release down");
		Assert.Equal(at.x - 2.1f, piece.position.x, 0.1f);
		Assert.Equal(0, piece.eulerAngles.z, 0.1f);
		Assert.Equal(at.y - 1.8f, piece.position.y, 0.1f);
		Game.Run("press right", "press turnRight", "wait 0.3", "release right", "release turnRight", "wait 8");
		// Once landed, the piece loses the current tag, its blocks go to layer 0, its last child
		// is hidden and a new current piece is made.
		Assert.Equal("NoCurrent", piece.tag);
		Assert.Equal(0, piece.GetChild(0).gameObject.layer);
		Assert.False(piece.GetChild(piece.childCount - 1).gameObject.activeInHierarchy);
		Assert.NotNull(GameObject.FindGameObjectWithTag("CurrentPiece"));
		Game.Open("MainMenu", "NoWall");
		// In NoWall mode the same play button opens the NoWall scene.
		Assert.Contains("scene NoWall", Game.Run("click play", "wait 0.04"));
	}

	[Fact]
	public void OnlyTheChosenControlsAreThere() {
		// controlMode is read when GamePlay opens: only the canvas for that mode is there.
		PlayerPrefs.SetString("controlMode", "vertical");
		Game.Open("GamePlay");
		Assert.Null(GameObject.Find("CanvasHor"));
		Assert.NotNull(GameObject.Find("CanvasVer"));
		PlayerPrefs.SetString("controlMode", "horizontal");
		Game.Open("GamePlay");
		Assert.Null(GameObject.Find("CanvasVer"));
		Assert.NotNull(GameObject.Find("CanvasHor"));
	}

	[Fact]
	public void ScanClearsFullRowsForPointsAndEveryThousandRaisesTheLevel() {
		Game.Open("GamePlay");
		GameObject above = Stack(5);
		// Five full rows give 1000 points, 200 a row, which reaches level 2 and raises timeScale
		// to 1.1; the square left above falls to the bottom row.
		string shown = Game.Run("wait 8", "show");
		Assert.Contains("txt_points: Points: 1000", shown);
		Assert.Contains("txt_level: LEVEL 2", shown);
		Assert.Contains("camera (0.21, 0.26, 0.00)", shown);
		Assert.Equal(1.1f, Time.timeScale, 0.001f);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Equal(-9, above.transform.position.y, 0.1f);
	}

	[Fact]
	public void ScanPassesRowsOfNineAndFallingBlocks() {
		Game.Open("GamePlay");
		Stack(1);
		// Removing every block right of x = 4 leaves the built rows not full, so the scan gives no
		// points.
		foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			if (box.tag == "Block" && box.transform.position.x > 4)
				Object.Destroy(box.gameObject);
		Assert.Contains("Points: 0", Game.Run("wait 4", "show"));
		// At timeScale 0 the frame skips FixedUpdate and physics and deltaTime is 0, so the
		// rotated bar hangs where it is placed while the scan bar is moved under it.
		Time.timeScale = 0;
		GameObject bar = Object.Instantiate(GameObject.Find("GamePlayScripts").GetComponent<GeneratePieces>().piece_Bar, new Vector3(4, -8), Quaternion.identity);
		bar.transform.Rotate(new Vector3(0, 0, 90));
		GameObject.Find("BarScann").transform.position = new Vector3(-10, -9.5f);
		Assert.Contains("Points: 0", Game.Run("wait 0.1", "show"));
	}

	[Fact]
	public void ALandedBlockInTheDeadlineEndsTheGame() {
		Game.Open("GamePlay");
		Game.Run("key Action 1");
		// Holding Action drops each piece quickly; up to 120 s are allowed for the stack to reach
		// the deadline.
		for (int i = 0; i < 120 && GameObject.Find("GO_continue") == null; i++)
			Game.Run("wait 1");
		string shown = Game.Run("wait 5", "show");
		Assert.Contains("GO_title: GAME OVER", shown);
		Assert.Contains("GO_points: Points: 0", shown);
		Assert.Null(GameObject.Find("left"));
		Assert.Equal(0, GameObject.Find("BarScann").GetComponent<ScanController>().speed);
		Assert.Null(GameObject.FindGameObjectWithTag("CurrentPiece"));
		// Action must return to 0 before 1 counts as a new press, which continues past the game
		// over.
		shown = Game.Run("key Action 0", "key Action 1", "wait 0.04", "key Action 0");
		Assert.Contains("advertisement was shown", shown);
		Assert.Contains("scene MainMenu", shown);
	}

	[Fact]
	public void ARecordIsNamedSavedAndListedAtTheNextLaunch() {
		Game.Open("GamePlay");
		// Deleting the scores forgets the mode too; the game played is still Classic.
		RankingController.Delete();
		Stack(1);
		Game.Run("wait 4");
		// Called directly so the game ends without waiting for the stack to reach the deadline.
		GameObject.Find("GamePlayScripts").GetComponent<GameOverController>().GameOver();
		string shown = Game.Run("click GO_continue", "wait 0.04", "show");
		Assert.Contains("advertisement was shown", shown);
		Assert.Contains("PointsText: 200", shown);
		shown = Game.Run("type InputField Tester", "click save", "wait 0.04", "show");
		Assert.Contains("scene Ranking", shown);
		Assert.Contains("| Tester |", shown);
		Assert.Equal("Tester", PlayerPrefs.GetString("cPos9"));
		Assert.Equal(200, PlayerPrefs.GetInt("cPoints9"));
		// A new process in the same folder reads the saved file and lists the name.
		Assert.Contains("| Tester |", Game.Launch(System.IO.Directory.GetCurrentDirectory(), "wait 3.1", "click ranking", "wait 0.04", "show"));
	}

	[Fact]
	public void NoWallLosesBlocksIntoTheDeadBarUntilItEndsTheGame() {
		Game.Open("NoWall", "NoWall");
		Assert.Equal(-10.8f, GameObject.Find("LeftWall").transform.position.x, 0.01f);
		Assert.Equal(10.8f, GameObject.Find("RightWall").transform.position.x, 0.01f);
		Slider deadBar = GameObject.Find("DeadBar").GetComponent<Slider>();
		// Pieces pushed right past the NoWall walls at ±10.8 fill the dead bar: 40 after 4.5 s.
		Game.Run("key Horizontal 1", "key Action 1", "wait 4.5");
		Assert.Equal(40, deadBar.value);
		string shown = Game.Run("wait 120", "key Horizontal 0", "key Action 0", "show");
		Assert.Contains("GO_title: GAME OVER", shown);
		Assert.Equal(1000, deadBar.value);
		Assert.Null(GameObject.Find("DeadBarCanvas"));
	}

	[Fact]
	public void PauseStopsTimeAndAsksBeforeGoingHome() {
		Game.Open("NoWall", "NoWall");
		// A scale other than 1 shows that continuing restores the earlier speed rather than
		// resetting it.
		Time.timeScale = 1.1f;
		Transform piece = GameObject.FindGameObjectWithTag("CurrentPiece").transform;
		string shown = Game.Run("key Pause 1", "wait 0.04", "key Pause 0", "show");
		Vector3 at = piece.position;
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("P_title: PAUSE", shown);
		Assert.Null(GameObject.Find("DeadBarCanvas"));
		// While paused, time stands still and the pause button is not clickable.
		Assert.Contains("pauseButton can't be clicked now", Game.Run("wait 1", "click pauseButton"));
		Assert.True(piece.position == at);
		Game.Run("click P_home");
		Assert.NotNull(GameObject.Find("ConfirmExit"));
		Game.Run("click no");
		Assert.Null(GameObject.Find("ConfirmExit"));
		Game.Run("click P_continue", "wait 0.04");
		Assert.Equal(1.1f, Time.timeScale, 0.001f);
		Assert.NotNull(GameObject.Find("DeadBarCanvas"));
		Assert.Contains("P_home can't be clicked now", Game.Run("click P_home"));
		// Confirming home loads the menu and puts timeScale back to 1.
		shown = Game.Run("click pauseButton", "wait 0.04", "click P_home", "click yes", "wait 0.04");
		Assert.Contains("scene MainMenu", shown);
		Assert.Equal(1, Time.timeScale);
	}
}
