// The start: does Unity's part for the game's scripts. It builds each scene (Scenes.cs), runs frames and turns typed
// commands into keys and taps; see README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class Player {
	/// <summary>
	/// Maps the names that press and release accept to the message sent to GamePlayScripts, so
	/// "press left" sends Left with true; the same keys name the control objects that GamePlay
	/// builds, which Run must find first.
	/// </summary>
	static readonly Dictionary<string, string> controls = new Dictionary<string, string> {
		{ "left", "Left" }, { "right", "Right" }, { "turnLeft", "RotateLeft" }, { "turnRight", "RotateRight" }, { "down", "Down" }
	};
	readonly TextWriter output;

	public static void Main() {
		Player player = new Player(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
			player.Run(line);
	}

	public Player(TextWriter output) {
		this.output = output;
		// Must be set before Load, which calls build to make the scene's objects.
		Engine.build = Build;
		Engine.Load("SplashScreen");
	}

	public void Run(string line) {
		// At most three words, so "type InputField two words" keeps the whole text after the
		// object name as words[2].
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words[0]) {
			case "":
				break;
			case "wait":
				// Converts seconds to 0.02-second frames: "wait 0.5" runs 25 frames, and a
				// negative time runs none.
				for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.02f); i > 0; i--)
					Engine.Frame();
				break;
			case "key":
				Input.Hold(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(words[1]);
				break;
			case "press":
			case "release":
				// Find prints a note and gives null when the control is absent, so nothing is
				// sent.
				if (Find(words[1]) != null)
					GameObject.Find("GamePlayScripts").SendMessage(controls[words[1]], words[0] == "press");
				break;
			case "type":
				Find(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
				break;
			case "show":
				Show();
				break;
			default:
				output.WriteLine("unknown command " + words[0] + ": wait, key, click, press, release, type or show");
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is KeyNotFoundException || e is NullReferenceException) {
			output.WriteLine("can't do: " + line);
		}
	}

	GameObject Find(string name) {
		GameObject o = GameObject.Find(name);
		if (o == null)
			output.WriteLine("no " + name + " here");
		return o;
	}

	void Click(string name) {
		GameObject o = Find(name);
		// A toggle wins over a button, and it is switched on and notified even when it is already
		// on.
		Toggle toggle = o?.GetComponent<Toggle>();
		Button button = o?.GetComponent<Button>();
		if (toggle != null) {
			toggle.isOn = true;
			toggle.onValueChanged.Invoke();
		} else if (button != null && button.interactable) {
			button.onClick.Invoke();
		} else if (o != null) {
			output.WriteLine(name + " can't be clicked now");
		}
	}

	void Show() {
		output.WriteLine("scene " + Application.loadedLevelName + (Camera.main == null ? "" : ", camera " + Camera.main.backgroundColor));
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			output.WriteLine("text " + t.gameObject.name + ": " + t.text.Replace("\n", " | "));
		foreach (Slider s in UnityEngine.Object.FindObjectsOfType<Slider>())
			output.WriteLine("slider " + s.gameObject.name + ": " + s.value);
		// Only the first active object with the tag is shown.
		GameObject piece = GameObject.FindGameObjectWithTag("CurrentPiece");
		if (piece != null)
			output.WriteLine("piece " + piece.name + " at " + piece.transform.position + ", turned " + Math.Round(piece.transform.eulerAngles.z) + " degrees");
	}
}
