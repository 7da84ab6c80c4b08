/*
 * Drives the menu, controls and ranking screens through the shared Game fixture, typing player
 * commands and checking the printed text and the saved PlayerPrefs. Rankings, prefs and the loaded
 * scene are static and carry over between tests, so several tests open their scene with Game.Open
 * first. Two tests start a separate process with Game.Launch, which reads and writes
 * PlayerPrefs.txt in its own working folder.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("game")]
public class MenuTests {
	/// <summary>
	/// Taking the fixture makes xUnit boot the game once before any test of the collection runs.
	/// </summary>
	public MenuTests(Game game) {
	}

	[Fact]
	public void LaunchMakesTheDefaultTablesAndShowsTheMenuAfterTheSplash() {
		// A fresh, empty folder means the launched process finds no PlayerPrefs.txt and must build
		// the default tables itself.
		string folder = Directory.CreateTempSubdirectory().FullName;
		// A frame is 0.02 s at timeScale 1, so "wait 0.04" is two frames, enough for a LoadLevel
		// request to be applied at the end of a frame.
		string shown = Game.Launch(folder, "wait 2.9", "show", "wait 0.2", "show", "wait 1", "show", "click ranking", "wait 0.04", "show");
		Assert.Contains("scene SplashScreen\nscene SplashScreen\nscene MainMenu\n", shown);
		Assert.Contains("text playButton1: Classic", shown);
		MatchCollection colours = Regex.Matches(shown, @"camera \(.*\)");
		// The splash camera colour printed at 2.9 s differs from the one at 3.1 s.
		Assert.NotEqual(colours[0].Value, colours[1].Value);
		Assert.Contains("Names: Classic 0 | Classic 1 | Classic 2 | Classic 3 | Classic 4 | Classic 5 | Classic 6 | Classic 7 | Classic 8 | Classic 9 |", shown);
		Assert.Contains("Points: 10000 | 9000 | 8000 | 7000 | 6000 | 5000 | 4000 | 3000 | 2000 | 1000 |", shown);
		string prefs = File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt"));
		// Each saved line is key, tab, value, as PlayerPrefs.Save writes them.
		foreach (string saved in new[] { "gameMode\tGamePlay", "controlMode\thorizontal", "nPos9\tNoWall 9", "nPoints0\t10000" })
			Assert.Contains(saved, prefs);
	}

	[Fact]
	public void MenuChangesTheModeAndOpensTheOtherScreens() {
		Game.Open("MainMenu");
		// Each click on mode flips gameMode between NoWall and GamePlay and relabels the play
		// button.
		Assert.Contains("playButton1: No Walls", Game.Run("click mode", "show"));
		Assert.Equal("NoWall", PlayerPrefs.GetString("gameMode"));
		Assert.Contains("playButton2: Classic", Game.Run("click mode", "show"));
		Assert.Equal("GamePlay", PlayerPrefs.GetString("gameMode"));
		// The loading overlay appears on the click; the scene itself changes a frame later.
		Assert.Contains("Loading(Clone): LOADING", Game.Run("click ranking", "show"));
		Assert.Contains("scene Ranking", Game.Run("wait 0.04"));
		Game.Open("MainMenu");
		Assert.Contains("scene Controls", Game.Run("click controls", "wait 0.04"));
		Game.Open("MainMenu");
		ColorTransition transition = GameObject.Find("Main Camera").GetComponent<ColorTransition>();
		// After 8 s the camera's transition value has reached its second colour.
		Game.Run("wait 8");
		Assert.True(transition.now == transition.Color2);
	}

	[Fact]
	public void ControlsShowAndSaveTheControlMode() {
		// Set before opening so the Controls screen starts with this mode.
		PlayerPrefs.SetString("controlMode", "vertical");
		Game.Open("Controls");
		Assert.True(GameObject.Find("Option2").GetComponent<Toggle>().isOn);
		Assert.False(GameObject.Find("Option1").GetComponent<Toggle>().isOn);
		Game.Run("click Option1");
		Assert.Equal("horizontal", PlayerPrefs.GetString("controlMode"));
		Game.Run("click Option2");
		Assert.Equal("vertical", PlayerPrefs.GetString("controlMode"));
		// Leaving with Option1 chosen saves horizontal, which the reopened screen shows.
		Assert.Contains("scene MainMenu", Game.Run("click Option1", "click back", "wait 0.04"));
		Game.Open("Controls");
		Assert.True(GameObject.Find("Option1").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void RankingShowsEitherModesTable() {
		Game.Open("Ranking");
		string shown = Game.Run("show");
		Assert.Contains("ModeText: Classic", shown);
		Assert.Contains("Names: Classic 0 | Classic 1 |", shown);
		Assert.Contains("Points: 10000 | 9000 |", shown);
		shown = Game.Run("click mode", "show");
		Assert.Contains("ModeText: No Wall", shown);
		Assert.Contains("Names: NoWall 0 | NoWall 1 |", shown);
		// Per Input.Hold, moving an axis from 0 marks its button down for one frame, so each key
		// needs a release back to 0.
		shown = Game.Run("key Horizontal 1", "wait 0.04", "key Horizontal 0", "show");
		Assert.Contains("Names: Classic 0 | Classic 1 |", shown);
		shown = Game.Run("wait 0.04", "key Horizontal -1", "wait 0.04", "key Horizontal 0", "show");
		Assert.Contains("ModeText: No Wall", shown);
	}

	[Fact]
	public void DeleteEmptiesTheScoresAndTheNextLaunchMakesTheDefaults() {
		RankingController.Delete();
		Assert.False(PlayerPrefs.HasKey("cPos0"));
		// Save rewrites the file from the emptied dictionary.
		Assert.Empty(File.ReadAllText("PlayerPrefs.txt"));
		// The in-process PlayerPrefs loads the file only once, so the defaults this process writes
		// are not seen here; the menu must still show Classic with gameMode deleted.
		Game.Launch(Directory.GetCurrentDirectory(), "wait 0.04");
		Assert.Contains("cPos0\tClassic 0", File.ReadAllText("PlayerPrefs.txt"));
		Application.LoadLevel("MainMenu");
		Assert.Contains("playButton1: Classic", Game.Run("wait 0.04", "show"));
		Assert.Contains("playButton1: No Walls", Game.Run("click mode", "show"));
	}

	[Fact]
	public void InsertKeepsTheOrderAndTenEntriesAndOnlyAboveTheLowestIsRanked() {
		int lowest = RankingNoWall.GetItem(RankingNoWall.GetSize() - 1).GetPoints();
		// A score equal to the tenth entry does not rank; one point more does.
		Assert.False(RankingNoWall.IsRanked(lowest));
		Assert.True(RankingNoWall.IsRanked(lowest + 1));
		// One point above entry 5 places the new item at index 5, pushing the rest down and
		// dropping the last.
		RankingNoWall.InsertItem(new RankingItem("Middle", RankingNoWall.GetItem(5).GetPoints() + 1));
		Assert.Equal("Middle", RankingNoWall.GetItem(5).GetName());
		Assert.Equal(10, RankingNoWall.GetSize());
		for (int i = 1; i < 10; i++)
			Assert.True(RankingNoWall.GetItem(i - 1).GetPoints() >= RankingNoWall.GetItem(i).GetPoints());
	}
}
