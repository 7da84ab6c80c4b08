// The scenes, as Unity would load them: only the objects that the game's scripts look up, with what the editor would
// have wired to them; blank placeholders for art and sound.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class Player {
	/// <summary>
	/// Engine.Load calls this through Engine.build after clearing the old objects; an unknown name
	/// prints its line and builds nothing.
	/// </summary>
	void Build(string scene) {
		output.WriteLine("scene " + scene);
		switch (scene) {
		case "SplashScreen":
			Make("SplashScreen").AddComponent<SplashScreenController>();
			Make("Rankings").AddComponent<LoadRanking>();
			break;
		case "MainMenu":
			MainMenu();
			break;
		case "Controls":
			Controls();
			break;
		case "Ranking":
			Ranking();
			break;
		case "NewRecord":
			NewRecord();
			break;
		case "GamePlay":
		case "NoWall":
			GamePlay(scene == "NoWall");
			break;
		}
	}

	static void MainMenu() {
		// Fills the ColorTransition fields that the editor would set; MainCamera also tags the
		// object so Camera.main finds it.
		ColorTransition transition = MainCamera().AddComponent<ColorTransition>();
		transition.Color1 = new Color(0, 0.26f, 0.21f);
		transition.Color2 = new Color(0.21f, 0.26f, 0);
		transition.Color3 = new Color(0.19f, 0, 0.26f);
		transition.Color4 = new Color(0.26f, 0, 0);
		transition.smooth = 2;
		Transform canvas = Make("Canvas").transform;
		Label("playButton1", canvas);
		Label("playButton2", canvas);
		// Menu puts MenuControl and an AudioSource on the object and hands it a fresh Loading
		// prefab; the buttons below all call into that one instance.
		MenuControl menu = Menu(Make("Menu"), Loading());
		Button("play", canvas, () => menu.askForLevel("GamePlay"));
		Button("mode", canvas, menu.changeMode);
		Button("ranking", canvas, () => menu.askForLevel("Ranking"));
		Button("controls", canvas, () => menu.askForLevel("Controls"));
	}

	static void Controls() {
		Transform canvas = Make("Canvas").transform;
		MenuControl menu = Menu(Make("Menu"), Loading());
		// Click switches a toggle on and invokes onValueChanged, which passes the matching control
		// mode to the menu.
		Make("Option1", canvas).AddComponent<Toggle>().onValueChanged.AddListener(() => menu.changeControlMode("horizontal"));
		Make("Option2", canvas).AddComponent<Toggle>().onValueChanged.AddListener(() => menu.changeControlMode("vertical"));
		Button("back", canvas, () => menu.askForLevel("MainMenu"));
	}

	static void Ranking() {
		Transform canvas = Make("Canvas").transform;
		Label("Names", canvas);
		Label("Points", canvas);
		Label("ModeText", canvas, "Classic");
		ShowRanking ranking = Make("Ranking").AddComponent<ShowRanking>();
		// Here MenuControl shares the Ranking object with ShowRanking rather than getting its own.
		MenuControl menu = Menu(ranking.gameObject, Loading());
		Button("mode", canvas, ranking.changeMode);
		Button("back", canvas, () => menu.askForLevel("MainMenu"));
	}

	static void NewRecord() {
		Transform canvas = Make("Canvas").transform;
		Label("PointsText", canvas);
		Make("InputField", canvas).AddComponent<InputField>();
		RecordController record = Make("Record").AddComponent<RecordController>();
		// The loading field is private, so it is filled by reflection through Set.
		Set(record, "loading", Loading());
		Button("save", canvas, record.SaveRecord);
	}

	// A well 10 blocks wide between the walls; in NoWall the walls go to the screen's edges and the floor stays 10 wide.
	static void GamePlay(bool noWall) {
		// Blocks and every box below except Deadline sit on layer 2, and Deadline on 8; with the
		// pair ignored, Touch never reports a block inside Deadline, and layer 2 also keeps all of
		// them out of RaycastAll.
		Physics2D.IgnoreLayerCollision(2, 8);
		GameObject scripts = Make("GamePlayScripts"), loading = Loading();
		GeneratePieces pieces = scripts.AddComponent<GeneratePieces>();
		// One Explosion prefab, kept out of the scene and shared by every block of every piece
		// through its explosion field.
		ParticleSystem explosion = Engine.Prefab(Make("Explosion")).AddComponent<ParticleSystem>();
		// Cells are x,y pairs in block units; Bar's (-1,0), (0,0), (1,0), (2,0) become blocks at
		// local x -1.5, -0.5, 0.5 and 1.5, all at y -0.5.
		pieces.piece_Bar = Piece("Bar", explosion, -1, 0, 0, 0, 1, 0, 2, 0);
		pieces.piece_Square = Piece("Square", explosion, 0, 0, 1, 0, 0, 1, 1, 1);
		pieces.piece_L = Piece("L", explosion, -1, 0, 0, 0, 1, 0, 1, 1);
		pieces.piece_InvL = Piece("InvL", explosion, -1, 1, -1, 0, 0, 0, 1, 0);
		pieces.piece_Ladder = Piece("Ladder", explosion, -1, 0, 0, 0, 0, 1, 1, 1);
		pieces.piece_InvLadder = Piece("InvLadder", explosion, -1, 1, 0, 1, 0, 0, 1, 0);
		pieces.piece_T = Piece("T", explosion, -1, 0, 0, 0, 1, 0, 0, 1);
		scripts.AddComponent<NumberBlocks>();
		GameOverController gameOver = scripts.AddComponent<GameOverController>();
		Set(gameOver, "loading", loading);
		scripts.AddComponent<LevelControl>();
		MenuControl menu = Menu(scripts, loading);
		PauseController pause = scripts.AddComponent<PauseController>();
		scripts.AddComponent<GameControls>();
		// Placed at (0, 10), above the Deadline band at y 6 to 8.
		Make("GeneratePoint", null, 0, 10);
		GameObject camera = MainCamera();
		camera.AddComponent<ChangeCameraBg>();
		camera.GetComponent<Camera>().backgroundColor = new Color(0, 0.26f, 0.21f);
		foreach (string name in new[] { "CanvasHor", "CanvasVer" }) {
			Transform canvas = Make(name).transform;
			// Each canvas gets an object per controls key; Run's press and release only check that
			// an active one with the name exists before messaging GamePlayScripts.
			foreach (string control in controls.Keys)
				Make(control, canvas);
			Button("pauseButton", canvas, pause.PressPause);
		}
		Label("txt_points", null, "Points: 0");
		Label("txt_level", null, "LEVEL 1");
		Transform over = Make("GameOver").transform;
		Make("GO_Courtain", over).AddComponent<Image>();
		Label("GO_title", over);
		Label("GO_shadow", over);
		Label("GO_points", over);
		// Starts not interactable, so "click GO_continue" reports that it can't be clicked until
		// interactable is set.
		Button("GO_continue", over, gameOver.next).interactable = false;
		Transform paused = Make("Pause").transform;
		Make("P_Courtain", paused).AddComponent<Image>();
		Label("P_title", paused);
		Label("P_shadow", paused);
		Button("P_home", paused, () => pause.ShowConfirmation(true)).interactable = false;
		Button("P_continue", paused, pause.PressPause).interactable = false;
		Transform confirm = Make("ConfirmExit").transform;
		Button("yes", confirm, () => menu.askForLevel("MainMenu"));
		Button("no", confirm, () => pause.ShowConfirmation(false));
		Make("Song").AddComponent<AudioSource>();
		ScanController scan = Make("BarScann").AddComponent<ScanController>();
		scan.gameObject.AddComponent<AudioSource>();
		scan.start = Make("ScanStart", null, -10, 5.5f).transform;
		scan.end = Make("ScanEnd", null, -10, -9.8f).transform;
		// Floor spans y -11 to -10; at 12 wide it reaches x -6 to 6, under both walls, whose inner
		// faces are at -5 and 5; at 10 wide it ends at those faces.
		Box("Floor", 0, -10.5f, noWall ? 10 : 12, 1, "Floor", 2);
		Box("LeftWall", -5.5f, 0, 1, 24, "Untagged", 2);
		Box("RightWall", 5.5f, 0, 1, 24, "Untagged", 2);
		// A trigger over y 6 to 8 across the 10-block well, on layer 8.
		Box("Deadline", 0, 7, 10, 2, "Deadline", 8).isTrigger = true;
		// 21.6 by 24 matches the camera view: orthographicSize 12 gives a height of 24, and the
		// 720 by 800 screen makes the width 12 × 0.9 × 2 = 21.6.
		Box("Hell", 0, 0, 21.6f, 24, "Hell", 2).isTrigger = true;
		GameObject.Find("Hell").AddComponent<AudioSource>();
		if (noWall) {
			GameObject deadBar = Make("DeadBar", Make("DeadBarCanvas").transform);
			deadBar.AddComponent<Slider>();
			deadBar.AddComponent<DeadBarController>();
			Make("Scenario").AddComponent<ScenarioController>();
		}
	}

	// A root with its body, four unit blocks at the given cells and, last, the marker of the piece in control.
	static GameObject Piece(string name, ParticleSystem explosion, params int[] cells) {
		GameObject piece = Make(name);
		piece.AddComponent<Rigidbody2D>();
		piece.AddComponent<PieceController>();
		for (int i = 0; i < cells.Length; i += 2) {
			GameObject block = Make("Block", piece.transform, cells[i] - 0.5f, cells[i + 1] - 0.5f);
			block.tag = "Block";
			block.layer = 2;
			block.AddComponent<BoxCollider2D>();
			Set(block.AddComponent<BlockController>(), "explosion", explosion);
		}
		// Added after the blocks, so it is the last child; it starts inactive, which keeps it and
		// its children out of Find.
		Make("Marker", piece.transform).SetActive(false);
		// The finished piece and its blocks leave the scene list, to be copied by Instantiate.
		return Engine.Prefab(piece);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0) {
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent, false);
		o.transform.localPosition = new Vector3(x, y);
		return o;
	}

	static GameObject MainCamera() {
		GameObject o = Make("Main Camera");
		o.tag = "MainCamera";
		o.AddComponent<Camera>().orthographicSize = 12;
		return o;
	}

	static void Label(string name, Transform parent, string text = " ") {
		Make(name, parent).AddComponent<Text>().text = text;
	}

	static Button Button(string name, Transform parent, Action onClick) {
		GameObject o = Make(name, parent);
		o.AddComponent<Image>();
		Button button = o.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static BoxCollider2D Box(string name, float x, float y, float width, float height, string tag, int layer) {
		GameObject o = Make(name, null, x, y);
		o.tag = tag;
		o.layer = layer;
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	static GameObject Loading() {
		GameObject o = Make("Loading");
		// AddComponent<RectTransform> replaces the object's Transform, since RectTransform derives
		// from Transform.
		o.AddComponent<RectTransform>();
		o.AddComponent<Text>().text = "LOADING";
		return Engine.Prefab(o);
	}

	static MenuControl Menu(GameObject o, GameObject loading) {
		MenuControl menu = o.AddComponent<MenuControl>();
		o.AddComponent<AudioSource>();
		Set(menu, "loading", loading);
		return menu;
	}

	// Sets a field that the editor would have filled in.
	static void Set(object target, string field, object value) {
		// Only non-public instance fields declared on the target's own type are found; a wrong or
		// public field name makes GetField return null and SetValue throw NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
