/*
 * Covers the launch sequence and the start-up settings. Two splash scenes and MenuScene run in
 * turn before MainMenu, and first-run defaults are written to the PlayerPrefs file. Other tests
 * check the fade alpha over time and how the saved sound and volume apply on load.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartCommandEndsOnTheMenuWithTheLaunchSettingsSaved()
	{
		Host.Begin();
		Assert.StartsWith("[splash] cam none | gui: texture splash_logo |", Host.Feed("wait 100"));
		Assert.StartsWith("[splash2] cam none | gui: texture splash2_logo |", Host.Feed("wait 100"));
		Assert.StartsWith("[MenuScene]", Host.Feed("wait 100"));
		Assert.StartsWith("[MainMenu]", Host.Feed("wait 700"));
		string saved = File.ReadAllText(PlayerPrefs.path);
		// Every level from 1 to 20 gets 0; the added leading newline lets the first line in the
		// file match too.
		for (int n = 1; n <= 20; n++) Assert.Contains("\n" + n + "=0\n", "\n" + saved);
		Assert.Contains("Volume=100", saved);
		Assert.Contains("Highest Level=2", saved);
		Assert.Contains("sound=\"true\"", saved);
	}

	[Fact]
	public void SplashResetsScoresButKeepsAHigherLevelAndWaitsForTheFade()
	{
		Host.Begin();
		// The splash zeroes level scores but keeps a highest level above the default of 2.
		PlayerPrefs.SetInt("3", 500);
		PlayerPrefs.SetInt("Highest Level", 7);
		Assert.StartsWith("[MenuScene]", Host.Feed("wait 500"));
		Assert.StartsWith("[MainMenu]", Host.Feed("wait 500"));
		Assert.Equal(0, PlayerPrefs.GetInt("3"));
		Assert.Equal(7, PlayerPrefs.GetInt("Highest Level"));
	}

	[Fact]
	public void FadeStartsBlackAndTurnsBothWays()
	{
		Host.Begin("MainMenu");
		var fade = Host.Get<FadeIg>("settings");
		Host.Feed("wait 10");
		// From black, alpha is about 0.94 after ten waits. fadeOut raises it again, fadeOutMenu
		// sets 0 at once and marks calledFromMenu, and fadeInMenu reaches about 0.7 after fifty
		// waits.
		Assert.InRange(fade.alpha, 0.93f, 0.95f);
		fade.fadeOut();
		Host.Feed("wait 5");
		Assert.InRange(fade.alpha, 0.96f, 0.98f);
		fade.fadeOutMenu();
		Assert.Equal(0, fade.alpha);
		Assert.True(fade.calledFromMenu);
		fade.fadeInMenu();
		Host.Feed("wait 50");
		Assert.InRange(fade.alpha, 0.69f, 0.71f);
	}

	[Fact]
	public void SavedSoundOffMutesTheMusicOnLoadAndRestoresTimeScale()
	{
		Host.Begin();
		PlayerPrefs.SetString("sound", "false");
		// A timeScale of 0 before the load is restored to 1, and saved sound false mutes the menu
		// music and zeroes the listener.
		Time.timeScale = 0;
		Application.LoadLevel("MainMenu");
		Host.Feed("wait");
		Assert.True(Host.Get<AudioSource>("menu_music").mute);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetString("sound", "true");
		Application.LoadLevel("MainMenu");
		Host.Feed("wait");
		Assert.False(Host.Get<AudioSource>("menu_music").mute);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AudioControllSetsTheListenerFromTheSavedVolume()
	{
		Host.Begin();
		Host.Feed("wait");
		// A saved volume of 75 becomes a listener volume of 0.75.
		PlayerPrefs.SetInt("Volume", 75);
		Application.LoadLevel("MainMenu");
		Host.Feed("wait 2");
		Assert.Equal(0.75f, AudioListener.volume);
	}
}
