/*
 * Play-throughs of the Information, SelectLevel and GameOver scenes, plus sound settings: the
 * information ad and its back button, numbered and locked level buttons, paging through eighteen
 * levels, the win and fail screens with their unlock rules, and which sounds and music play. The
 * third and fourth arguments of Play.Open set the unlocked level and the status GameOver reads.
 * Status 4 leads to the win text and status 5 to the fail text.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void InformationAsksForAdAndGoesBackByButtonOnly()
	{
		Play.Open("Information");
		Assert.True(Play.Said("GoogleMobileAdsObj: interstitial asked for (stand-in, nothing shown)"));
		// The back key leaves the Information screen open, while the button returns to Mainmenu at
		// once.
		Engine.Back();
		Play.Wait(1.4f);
		Assert.Equal("Information", Play.Scene);
		Assert.True(Play.Press("btnBack"));
		Assert.Equal("Mainmenu", Play.Scene);
	}

	[Fact]
	public void LevelSelectionPlaysUnlockedLevelsThroughLoading()
	{
		Play.Open("SelectLevel", 1, 2);
		Assert.True(Play.Drawn("button levelSelect 1"));
		Assert.True(Play.Drawn("button levelSelect 2"));
		// With two levels unlocked, the first page shows buttons 1 and 2 and four locked ones.
		// Pressing a locked one logs level 3 and stays on SelectLevel.
		Assert.Equal(4, Engine.Drawn.FindAll(d => d == "button levelSelectLocked").Count);
		Assert.True(Play.Press("levelSelectLocked"));
		Assert.True(Play.Said("Locked Level clicked: 3"));
		Play.Wait(1.4f);
		Assert.Equal("SelectLevel", Play.Scene);
		Assert.True(Play.Press("levelSelect", "2"));
		Assert.Equal(2, SettingsGame.GetGameLevel());
		Play.Wait(1.4f);
		Assert.True(Play.Said("scene: Loading"));
		Assert.Equal("Game", Play.Scene);
	}

	[Fact]
	public void ArrowsPageThroughThreePagesAndHideAtTheEnds()
	{
		// With 18 unlocked there are three pages: page two shows level 7 and page three level 18.
		// Each arrow is hidden at its end.
		Play.Open("SelectLevel", 1, 18);
		Assert.False(Play.Drawn("button btnLArrow"));
		Assert.True(Play.Press("btnRArrow"));
		Play.Wait(1);
		Assert.True(Play.Drawn("button levelSelect 7"));
		Assert.True(Play.Drawn("button btnLArrow"));
		Assert.True(Play.Press("btnRArrow"));
		Play.Wait(1);
		Assert.True(Play.Drawn("button levelSelect 18"));
		Assert.False(Play.Drawn("button btnRArrow"));
		Assert.True(Play.Press("btnLArrow"));
		Play.Wait(1);
		Assert.True(Play.Drawn("button btnRArrow"));
		Assert.True(Play.Press("btnLArrow"));
		Play.Wait(1);
		Assert.True(Play.Drawn("button levelSelect 1"));
		Assert.False(Play.Drawn("button btnLArrow"));
	}

	[Fact]
	public void LevelSelectionBackButtonAndBackKeyReturnToMenu()
	{
		Play.Open("SelectLevel");
		Assert.True(Play.Press("btnBack"));
		Play.Wait(1.4f);
		Assert.Equal("Mainmenu", Play.Scene);
		Play.Open("SelectLevel");
		Engine.Back();
		Play.Wait(1.4f);
		Assert.Equal("Mainmenu", Play.Scene);
	}

	[Fact]
	public void WinSaysAccomplishedUnlocksAndOffersNextLevel()
	{
		// Opening GameOver at status 4 unlocks level 2, sets the status back to 0, and offers the
		// next level.
		Play.Open("GameOver", 1, 1, 4);
		Assert.True(Play.Drawn("label lblText Mission Accomplished"));
		Assert.True(Play.Drawn("label lblGameOverMsg Wanna move to next level: 2"));
		Assert.Equal(2, SettingsGame.GetGameLevelUnlocked());
		Assert.Equal(0, SettingsGame.GetGameStatus());
		Assert.True(Play.Press("btnNextLevel"));
		Play.Wait(0.1f);
		Assert.Equal(2, SettingsGame.GetGameLevel());
		Assert.Equal("Game", Play.Scene);
	}

	[Fact]
	public void FailSaysRestartAndReplaysTheSameLevel()
	{
		Play.Open("GameOver", 3, 5, 5);
		Assert.True(Play.Drawn("label lblText Mission Failed"));
		Assert.True(Play.Drawn("label lblGameOverMsg Wanna restart level: 3"));
		Assert.False(Play.Drawn("button btnNextLevel"));
		Assert.Equal(5, SettingsGame.GetGameLevelUnlocked());
		Assert.True(Play.Press("btnReplay"));
		Play.Wait(0.1f);
		Assert.Equal("Game", Play.Scene);
		Assert.Equal(3, SettingsGame.GetGameLevel());
	}

	[Theory]
	[InlineData(2, 4, 4, true)]
	[InlineData(17, 17, 18, true)]
	[InlineData(18, 18, 18, false)]
	public void UnlockOnlyWhenTheWonLevelIsFurthestAndBelowTheLast(int level, int unlocked, int after, bool next)
	{
		// The unlock rises only when the won level equals the furthest unlocked and is below 18.
		// Winning 2 with 4 unlocked keeps 4, 17 with 17 gives 18, and 18 with 18 stays, with no
		// next button.
		Play.Open("GameOver", level, unlocked, 4);
		Assert.Equal(after, SettingsGame.GetGameLevelUnlocked());
		Assert.Equal(next, Play.Drawn("button btnNextLevel"));
	}

	[Fact]
	public void GameOverLeadsToMenuAndLevelsAndBackKeyQuits()
	{
		// Each Play.Open resets the engine, so every exit starts from a fresh GameOver at status
		// 5.
		Play.Open("GameOver", 1, 1, 5);
		Assert.True(Play.Press("btnLevelSelection"));
		Assert.Equal("SelectLevel", Play.Scene);
		Play.Open("GameOver", 1, 1, 5);
		Assert.True(Play.Press("btnBack"));
		Assert.Equal("Mainmenu", Play.Scene);
		Play.Open("GameOver", 1, 1, 5);
		Engine.Back();
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void SoundsPlayOnlyWhenOnAndGameMusicIsTrackThree()
	{
		// Button clicks play buttonClickSound while sound is on, and nothing plays after
		// SetSoundOn(0) and a reload. In Game the music loops with the gameMusic clip and is
		// silent once music is off.
		Play.Open("Information");
		AudioSource sounds = Play.Find("__SoundsGame").GetComponent<AudioSource>();
		Assert.True(Play.Press("btnBack"));
		Assert.True(sounds.isPlaying);
		Assert.Equal("buttonClickSound", sounds.clip.name);
		SettingsGame.SetSoundOn(0);
		Engine.Load("Information");
		sounds = Play.Find("__SoundsGame").GetComponent<AudioSource>();
		Assert.True(Play.Press("btnBack"));
		Assert.False(sounds.isPlaying);
		Engine.Load("Game");
		Engine.Frame();
		AudioSource music = Play.Find("__MusicGame").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("gameMusic", music.clip.name);
		SettingsGame.SetMusicOn(0);
		Engine.Load("Game");
		Engine.Frame();
		Assert.False(Play.Find("__MusicGame").GetComponent<AudioSource>().isPlaying);
	}
}
