using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The game, booted once for all the tests: the rankings are static and each launch adds to them.
public class Game {
	static readonly StringWriter output = new StringWriter();
	static Player player;

	public Game() {
		RankingController.Delete();
		// Low lowest entries, as a hand-made PlayerPrefs file would have, so that a short game makes a record.
		PlayerPrefs.SetInt("cPoints9", 50);
		PlayerPrefs.SetInt("nPoints9", 50);
		Console.SetOut(output);
		player = new Player(output);
		// 3.1 s is just past the splash: the launch test still sees the splash at 2.9 s and the
		// menu at 3.1 s.
		Run("wait 3.1");
	}

	// Types the commands and returns what the game printed meanwhile.
	public static string Run(params string[] commands) {
		// Cleared first, so the text returned holds only what these commands printed.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			player.Run(command);
		return output.ToString();
	}

	public static void Open(string scene, string mode = "GamePlay") {
		PlayerPrefs.SetString("gameMode", mode);
		// Earlier tests may leave time paused at 0 or sped up by a level.
		Time.timeScale = 1;
		Application.LoadLevel(scene);
		Run("wait 0.04");
	}

	// Launches the player anew in the folder, as a user would from a shell.
	public static string Launch(string folder, params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Player).Assembly.Location) {
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder
		};
		using (Process process = Process.Start(start)) {
			process.StandardInput.Write(string.Join("\n", commands) + "\n");
			process.StandardInput.Close();
			// Read everything before waiting, so a full output pipe can't stall the child.
			string shown = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return shown;
		}
	}
}

/// <summary>
/// Every class in this collection shares the one Game and runs in sequence.
/// </summary>
[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Game> {
}
