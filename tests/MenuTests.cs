/*
 * Checks the main menu and the in-level icons. Each test starts Host, seeds PlayerPrefs where it
 * needs a given state, loads a scene with Application.LoadLevel, then clicks or points at named
 * objects. Assertions read material names for hover state, camera x for the visible panel, played
 * clips, saved prefs, AudioListener.volume, Screen size and the scene name that starts the
 * returned text.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Saves the highest level before loading, so the level layout reflects it; the two waits let
	/// the menu start up.
	/// </summary>
	static void Menu(int highestLevel = 2)
	{
		Host.Begin();
		PlayerPrefs.SetInt("Highest Level", highestLevel);
		Application.LoadLevel("MainMenu");
		Host.Feed("wait 2");
	}

	static float CamX => Host.Named("Main Camera").transform.position.x;

	[Fact]
	public void MenuButtonsHoverAndMoveTheCamera()
	{
		Menu();
		Host.Feed("point Options", "wait");
		Assert.Equal("Options_hover", Host.Get<Renderer>("Options").material.name);
		Assert.Equal("menu_hover", Host.Get<AudioSource>("Options").played[0].name);
		Host.Feed("point About", "wait");
		Assert.Equal("Options", Host.Get<Renderer>("Options").material.name);
		// Each click moves the camera to its panel's x: Options -100, About -50 and Levels 50,
		// with each back button returning it to 0.
		var steps = new (string button, float x)[] { ("Options", -100), ("Back_options", 0), ("About", -50), ("Back_about", 0), ("Levels", 50) };
		foreach (var (button, x) in steps)
		{
			Host.Click(button);
			Assert.Equal(x, CamX);
		}
		Host.Click("Back_levels");
		// NewGame loads level 1.
		Assert.StartsWith("[1]", Host.Click("NewGame"));
	}

	[Fact]
	public void QuitEndsTheRun()
	{
		Menu();
		// Quitting sets Engine.quit, and only one output line is printed for the whole feed.
		string output = Host.Feed("point Quit", "press", "wait", "release", "wait", "wait");
		Assert.True(Engine.quit);
		Assert.Single(output.Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void MenuOpensAtTheLevelListOnce()
	{
		Host.Begin();
		// The goToLevelSelect flag opens the menu at the level list, x 50, and is reset to 0, so
		// it applies once.
		PlayerPrefs.SetInt("goToLevelSelect", 1);
		Application.LoadLevel("MainMenu");
		Host.Feed("wait 2");
		Assert.Equal(50, CamX);
		Assert.Equal(0, PlayerPrefs.GetInt("goToLevelSelect"));
	}

	[Fact]
	public void LockedLevelsIgnoreClicksAndOpenOnesLoadTheirScene()
	{
		Menu();
		Host.Click("Levels");
		// With highest level 2, level 3 is locked: a click keeps the menu scene, its material and
		// the camera unchanged.
		Assert.Equal("level_locked", Host.Get<Renderer>("Level3").material.name);
		Assert.StartsWith("[MainMenu]", Host.Click("Level3"));
		Assert.Equal("level_locked", Host.Get<Renderer>("Level3").material.name);
		Assert.Equal(50, CamX);
		// Hovering level 2 swaps its material and plays one clip. Pressing it loads the level,
		// with the menu camera left at x -150.
		Host.Feed("point Level2", "wait");
		Assert.Equal("level_hover", Host.Get<Renderer>("Level2").material.name);
		Assert.Single(Host.Get<AudioSource>("Level2").played);
		var menuCamera = Host.Named("Main Camera").transform;
		Assert.StartsWith("[2]", Host.Feed("press", "wait"));
		Assert.Equal(-150, menuCamera.position.x);
	}

	[Fact]
	public void LevelsMoreThanOnePastTheHighestAreLifted()
	{
		// With highest level 3, level 4 stays at y 3, while level 5, two past the highest, is
		// lifted to y 50.
		Menu(3);
		Assert.Equal(3, Host.Named("Level4").transform.position.y);
		Assert.Equal(50, Host.Named("Level5").transform.position.y);
	}

	[Fact]
	public void VolumeKnobDragsTheSavedVolumeDownToZero()
	{
		Menu();
		// A saved volume of 60 puts the knob at local x 0.6 and the listener at 0.6. Dragging with
		// axis -1 saves 46 after two waits and reaches 0 at the clamp, with the knob at -3.
		PlayerPrefs.SetInt("Volume", 60);
		Application.LoadLevel("MainMenu");
		Host.Feed("wait 2");
		Assert.Equal(0.6f, Host.Named("volume_knob").transform.localPosition.x, 3);
		Assert.Equal(0.6f, AudioListener.volume, 3);
		Host.Click("Options");
		Host.Feed("point volume_knob", "press", "axis -1", "wait 2");
		Assert.Equal(46, PlayerPrefs.GetInt("Volume"));
		Assert.Equal(0.46f, AudioListener.volume, 3);
		Host.Feed("wait 20", "axis 0", "release", "wait");
		Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
		Assert.Equal(-3, Host.Named("volume_knob").transform.localPosition.x, 3);
		var slider = Host.Get<VolumeSlider>("volume_knob");
		// Swapping minX and maxX and rerunning Start leaves the knob pinned at -3 even when it is
		// dragged the other way.
		slider.minX = 3;
		slider.maxX = -3;
		slider.Start();
		Host.Feed("point volume_knob", "press", "axis 1", "wait 20", "axis 0", "release", "wait");
		Assert.Equal(-3, Host.Named("volume_knob").transform.localPosition.x, 3);
	}

	[Fact]
	public void OptionsButtonsSaveTheSoundAndApplyOnlyAFullResolution()
	{
		Menu();
		Host.Click("Options");
		// Turning sound off writes both the string and the int key and silences the listener. The
		// width stays 720 while no resolution has been chosen, reported as 0*0.
		Assert.Contains("0*0 and fs: False and sounds: False", Host.Click("sound_button"));
		Assert.Equal("false", PlayerPrefs.GetString("sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(720, Screen.width);
		Host.Click("Back_options");
		Host.Click("NewGame");
		// The saved sound-off carries into a level, whose music starts muted.
		Assert.True(Host.Get<AudioSource>("music").mute);
		Application.LoadLevel("MainMenu");
		Host.Feed("wait");
		Host.Click("Options");
		Assert.Contains("and sounds: True", Host.Click("sound_button"));
		Assert.Equal("true", PlayerPrefs.GetString("sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
		// Choosing 1024x768 applies that size, and fullscreen then saves 1 under Fullscreen.
		Assert.Contains("1024*768 and fs: False and sounds: True", Host.Click("resolution_1024x768"));
		Assert.Equal(1024, Screen.width);
		Assert.Equal(768, Screen.height);
		Assert.Contains("1024*768 and fs: True", Host.Click("fullscreen_button"));
		Assert.Equal(1, PlayerPrefs.GetInt("Fullscreen"));
	}

	[Fact]
	public void LinkHoversAndPrintsItsAddress()
	{
		Menu();
		Host.Click("About");
		// Hovering the link swaps its material, and pressing it prints an OpenURL line.
		Host.Feed("point pellavio", "wait");
		Assert.Equal("pellavio_hover", Host.Get<Renderer>("pellavio").material.name);
		Assert.Contains("OpenURL http://studio.example", Host.Feed("press", "wait"));
	}

	[Fact]
	public void LevelIconsLeadBackToTheMenuOrReloadTheirLevel()
	{
		// Starting Host at scene 3 begins in that level. Restart reloads the same scene index, and
		// the menu icon returns to MainMenu.
		Host.Begin("3");
		Host.Feed("wait", "point menu_icon", "wait");
		Assert.Equal("menu_icon_hover", Host.Get<Renderer>("menu_icon").material.name);
		Assert.StartsWith("[3]", Host.Click("restart_icon"));
		Assert.Equal(Engine.SceneIndex("3"), Application.loadedLevel);
		Assert.StartsWith("[MainMenu]", Host.Click("menu_icon"));
	}
}
