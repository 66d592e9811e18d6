/*
 * Main menu play-throughs: music and an ad request on opening, the rate and store links, the
 * information screen, Start leading to SelectLevel between 1.2 and 1.4 seconds later, Exit and the
 * back key quitting, and the sound and music toggles, which are stored in SettingsGame and take
 * effect at once.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuStartsMusicAndAdAndLeadsOn()
	{
		Play.Open("Mainmenu");
		Assert.True(Play.Said("StartAppInterstitialAd: interstitial asked for (stand-in, nothing shown)"));
		AudioSource music = Play.Find("__MusicGame").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("menuMusic", music.clip.name);
		Assert.True(Play.Press("btnBg", "Rate Us"));
		Assert.True(Play.Press("btnBg", "More Games"));
		// Rate Us and More Games each log one store link, so exactly two such lines are expected.
		Assert.Equal(2, Engine.Lines.FindAll(l => l.StartsWith("open url: https://play.google.com/store/apps/")).Count);
		Assert.True(Play.Press("btnInfo"));
		Play.Wait(0.1f);
		Assert.Equal("Information", Play.Scene);
		Assert.True(Play.Press("btnBack"));
		Play.Wait(1);
		Assert.True(Play.Press("btnBg", "Start"));
		Play.Wait(1.2f);
		Assert.Equal("Mainmenu", Play.Scene);
		Play.Wait(0.2f);
		Assert.Equal("SelectLevel", Play.Scene);
	}

	[Fact]
	public void MainMenuExitAndBackKeyQuit()
	{
		Play.Open("Mainmenu");
		Assert.True(Play.Press("btnBg", "Exit"));
		Play.Wait(1.4f);
		Assert.True(Engine.Quitted);
		Play.Open("Mainmenu");
		Engine.Back();
		Play.Wait(1.4f);
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void MainMenuTogglesAreSavedAndMusicStopsAtOnce()
	{
		Play.Open("Mainmenu");
		Assert.True(Play.Press("btnSound"));
		Assert.True(Play.Press("btnMusic"));
		Assert.Equal(0, SettingsGame.GetSoundOn());
		Assert.Equal(0, SettingsGame.GetMusicOn());
		Assert.False(Play.Find("__MusicGame").GetComponent<AudioSource>().isPlaying);
		// Play.Open resets the settings, so sound shows on again. Music switched off through
		// SettingsGame before a plain Engine.Load is shown off and silent, and pressing the toggle
		// starts it at once.
		Play.Open("Mainmenu");
		Assert.True(Play.Drawn("toggle btnSound on"));
		SettingsGame.SetMusicOn(0);
		Engine.Load("Mainmenu");
		Play.Wait(1);
		Assert.True(Play.Drawn("toggle btnMusic off"));
		Assert.False(Play.Find("__MusicGame").GetComponent<AudioSource>().isPlaying);
		Assert.True(Play.Press("btnMusic"));
		Assert.True(Play.Find("__MusicGame").GetComponent<AudioSource>().isPlaying);
	}
}
