// Each test starts the game as the start does, from an empty PlayerPrefs store, and plays it with
// the start's own actions. Engine state is static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor gives every test a fresh scene 0
/// and an empty store. Engine.time is not reset between tests, so every wait counts from the
/// current time.
/// </summary>
public class GameTests
{
	public GameTests()
	{
		// File.Delete ignores a missing file; once the file is gone, every PlayerPrefs key reads 0
		// until it is set.
		string store = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
		File.Delete(store);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", store);
		// A test that pressed Escape leaves quit set, which would cut short the wait loops of the
		// next test.
		Engine.quit = false;
		Example.Start();
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Example.Do(line);
	}

	/// <summary>
	/// A missing name makes Find return null and this line throw; a missing component gives null.
	/// </summary>
	static T Get<T>(string name) where T : Component { return Example.Find(name).GetComponent<T>(); }

	static bool Shown(string name) { return Example.Find(name).activeInHierarchy; }

	[Fact]
	public void MenuPanelsShowAndHideWithClickSoundOnlyWhileSoundIsOn()
	{
		// The click sound plays only once Sounds is on: the first click on setting is silent, and
		// the hidepanel click after the toggle is heard.
		AudioSource click = Get<AudioSource>("sound");
		Do("click setting");
		Assert.True(Shown("Setting_Panel"));
		Assert.False(click.isPlaying);
		Do("click Sounds", "click hidepanel");
		Assert.False(Shown("Setting_Panel"));
		Assert.True(click.isPlaying);
		foreach (string button in new[] { "Rate", "More", "setting", "Play" })
		{
			// Stopping first means isPlaying reflects this click alone; with a 0.05-second clip,
			// the sound still reads as playing after the one frame.
			click.Stop();
			Do("click " + button);
			Assert.True(click.isPlaying, button);
		}
		// Play comes last because it swaps the main panel for the level panel.
		Assert.True(Shown("Level_Select_Panel"));
		Assert.False(Shown("MainMenu_Panel"));
	}

	[Fact]
	public void RateAndMoreOpenTheStorePages()
	{
		Do("click Rate");
		// Only the end of each opened address is checked.
		Assert.EndsWith("apps/details?id=com.example.shootergame", Application.openedURL);
		Do("click More");
		Assert.EndsWith("apps/developer?id=ExampleStudio", Application.openedURL);
	}

	[Fact]
	public void MusicToggleSavesAndPlaysAndHoldsAtTheNextLoad()
	{
		AudioSource music = Get<AudioSource>("Musix");
		Assert.False(Get<Toggle>("Tmusic").isOn);
		Do("click setting", "click Tmusic");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(music.isPlaying);
		Do("click Tmusic");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(music.isPlaying);
		// Music is switched back on before leaving, so the test expects the saved 1 to start the
		// music in scene 2 and to set Tmusic on back in scene 0.
		Do("click Tmusic", "click hidepanel", "click Play", "click 1");
		Assert.Equal(2, Application.loadedLevel);
		// Load replaces every object, so Get is called again instead of reusing scene 0's Musix
		// source.
		Assert.True(Get<AudioSource>("Musix").isPlaying);
		Do("click back");
		Assert.True(Get<Toggle>("Tmusic").isOn);
		Assert.True(Get<AudioSource>("Musix").isPlaying);
	}

	[Fact]
	public void SoundToggleSavesAndHoldsAtTheNextLoad()
	{
		Do("click setting", "click Sounds");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Do("click hidepanel", "click Play", "click back");
		Assert.True(Get<Toggle>("Sounds").isOn);
		Do("click setting", "click Sounds");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void EscapeQuitsFromTheMainMenuOnly()
	{
		// Escape is tried first in scene 2, then in scene 0 after going back.
		Do("click Play", "click 1", "key Escape");
		Assert.False(Engine.quit);
		Do("click back", "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FirstStartUnlocksLevelsZeroAndOneOnly()
	{
		// The test expects "Level" to read 2 after a start from the empty store.
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// Button 2 is not interactable, so its click is ignored and the scene stays 0.
		Do("click Play", "click 2");
		Assert.Equal(0, Application.loadedLevel);
		for (int level = 0; level < 6; level++)
			Assert.Equal(level < 2, Get<Button>(level.ToString()).interactable);
	}

	[Fact]
	public void LevelButtonLoadsItsObjectivesAndBackReturns()
	{
		Do("click Play", "click 0");
		// The load queued by click 0 runs at the end of that frame, and Awake runs during it; the
		// scripts' Start needs this extra frame.
		Engine.Frame(null);
		Assert.Equal(2, Application.loadedLevel);
		// Levels count from 0 and their objects from 1, so Levelup 0 shows Level1.
		Assert.Equal(0, PlayerPrefs.GetInt("Levelup"));
		Assert.True(Shown("Level1"));
		Assert.False(Shown("Level2"));
		Do("click back", "click Play", "click 0");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void ObjectivesAreColouredBySavedCompletionAndShownByObj(int level)
	{
		// Only levels 0 to 4 are tested, because Level6 has no meshes or cubes.
		int n = level + 1;
		// "Level" 6 opens every button, and the saved 1 marks objective 3 as done; it is expected
		// green and the rest red.
		PlayerPrefs.SetInt("Level", 6);
		PlayerPrefs.SetInt("L" + level + "Obj3", 1);
		PlayerPrefs.SetInt("Obj", 2);
		Do("click Play", "click " + level);
		Engine.Frame(null);
		for (int k = 1; k <= 5; k++)
		{
			Assert.Equal(k == 3 ? Color.green : Color.red, Get<TextMesh>("Level" + n + "Mesh" + k).color);
			Assert.Equal(k == 3 ? "Green" : "Red", Get<Renderer>("Level" + n + "cube" + k).material.mainTexture.name);
			Assert.True(Shown("Level" + n + "Obj" + k) && Shown("Level" + n + "Mesh" + k) && Shown("Level" + n + "cube" + k));
		}
		// Clicking marker 4 is expected to hide markers, meshes and cubes and to show objective 2,
		// the saved "Obj", rather than the clicked 4.
		Do("click Level" + n + "Obj4");
		for (int k = 1; k <= 5; k++)
		{
			Assert.False(Shown("Level" + n + "Obj" + k) || Shown("Level" + n + "Mesh" + k) || Shown("Level" + n + "cube" + k));
			Assert.Equal(k == 2, Shown("L" + n + "Objective" + k));
		}
		// Cancel sits in play_panel, which shows six seconds after the click, so the wait lets the
		// click through.
		Do("wait 6", "click cancel");
		for (int k = 1; k <= 5; k++)
		{
			Assert.True(Shown("Level" + n + "Obj" + k) && Shown("Level" + n + "Mesh" + k) && Shown("Level" + n + "cube" + k));
			Assert.False(Shown("L" + n + "Objective" + k));
		}
	}

	[Fact]
	public void LevelupFiveShowsItsLevelAndColoursNothing()
	{
		// Levelup 5 picks Level6, which has no meshes, so Level1Mesh1 keeps the default all-zero
		// colour.
		PlayerPrefs.SetInt("Level", 6);
		Do("click Play", "click 5");
		Engine.Frame(null);
		Assert.True(Shown("Level6"));
		Assert.False(Shown("Level6Obj1"));
		Assert.Equal(new Color(), Get<TextMesh>("Level1Mesh1").color);
	}

	[Fact]
	public void MissionFlightShowsThePlayPanelAfterSixSecondsAndCancelFliesBack()
	{
		// Marker 2 of Level2 starts the flight along Mission2.
		Do("click Play", "click 1", "click Level2Obj2", "wait 5.9");
		Transform camera = Get<Transform>("MainCamera");
		Assert.False(Shown("play_panel"));
		Do("wait 0.1");
		Assert.True(Shown("play_panel"));
		// The test expects the camera to reach Mission2's last node between 3.9 and 4 seconds
		// after the panel shows. iTween's Update clamps progress at 1, so the camera then stands
		// exactly on that node.
		Do("wait 3.9");
		Assert.NotEqual(iTweenPath.GetPath("Mission2").Last(), camera.position);
		Do("wait 0.1");
		Assert.Equal(iTweenPath.GetPath("Mission2").Last(), camera.position);
		Do("click cancel", "wait 10");
		Assert.False(Shown("play_panel"));
		// Mission2_revs ends at the origin, so the camera is expected back there.
		Assert.Equal(iTweenPath.GetPath("Mission2_revs").Last(), camera.position);
	}

	[Fact]
	public void ScoreAddsToCashAndUnlockSpendsItOnlyWhenItCovers()
	{
		// The two scores add to 500. Unlocking at 300 leaves 200 in cash, and a second unlock at
		// 300 fails with the cash unchanged.
		Do("score 300", "score 200");
		Assert.Equal("500", Get<Text>("score_text").text);
		Assert.True(InventrySystem.Instance.UnlockLevel(PlayerPrefs.GetInt("cash"), 300));
		Assert.Equal(200, PlayerPrefs.GetInt("cash"));
		Assert.False(InventrySystem.Instance.UnlockLevel(PlayerPrefs.GetInt("cash"), 300));
		Assert.Equal(200, PlayerPrefs.GetInt("cash"));
	}
}
