/*
 * Play-throughs of the Game scene, plus one Gun used on its own: ammunition and reloading, the
 * start dialog and the run to the first post, body and head shots, enemy strengths, the five guns
 * and the scope, crouching, moving between posts, pause and the back key, sound carried over from
 * the menu, victory, the environment per level, and shot effects. The HUD is read through the text
 * entries Engine.Drawn records. The reload test shows that "label lBullets 12 | 48" means 12
 * rounds in the magazine and 48 in reserve, and "lEnemy 0 | 6" is a kill count out of six.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void GunReloadsOnlyFromAFullMagazineInReserveAndPicksUpTwo()
	{
		// Only Engine.Reset runs and no scene is loaded, so the Gun works alone with fields set by
		// hand.
		Engine.Reset();
		Gun gun = new GameObject("gun").AddComponent<Gun>();
		gun.anim = gun.gameObject.AddComponent<Animator>();
		gun.magazineBulletLimit = 30;
		gun.remainingTotalBullets = 45;
		// With 45 in reserve and a 30-round magazine, the reload moves 30 rounds and leaves 15.
		gun.AutoReloadGun();
		Assert.Equal(15, gun.remainingTotalBullets);
		Assert.Equal(30, gun.RemainingBulletsInCurrentMagzine);
		gun.DecreaseBullet();
		// After one shot the magazine holds 29, but 15 in reserve is less than a full magazine, so
		// the reload changes nothing.
		gun.AutoReloadGun();
		Assert.Equal(15, gun.remainingTotalBullets);
		Assert.Equal(29, gun.RemainingBulletsInCurrentMagzine);
		// A pickup adds two magazines: 15 + 2 × 30 = 75.
		gun.AmmoPicked();
		Assert.Equal(75, gun.remainingTotalBullets);
	}

	[Fact]
	public void MissionStartsFrozenThenRunsToThePostAndShowsTheHud()
	{
		// Play.Open leaves the mission dialog up at status 1 with time scale 0, so no enemy spawns
		// during two seconds.
		Play.Open("Game");
		Assert.Equal(1, SettingsGame.GetGameStatus());
		Assert.Equal(0, Time.timeScale);
		Play.Wait(2);
		Assert.Empty(Play.Enemies());
		// Start switches to status 7 with the soldier walking in. One enemy exists after a second.
		// By five seconds the status is 2, the soldier and smoothing camera are gone, and the
		// player stands at (0, 1.5, 0).
		Assert.True(Play.Press("btnStartMission", "Start"));
		Assert.Equal(7, SettingsGame.GetGameStatus());
		Assert.NotNull(Play.Find("Soldier"));
		Play.Wait(1);
		Assert.Single(Play.Enemies());
		Assert.Equal(7, SettingsGame.GetGameStatus());
		Play.Wait(4);
		Assert.Equal(2, SettingsGame.GetGameStatus());
		Assert.Null(Play.Find("Soldier"));
		Assert.Null(Play.Find("SmoothingCamera"));
		Assert.True(Vector3.Distance(Play.Find("Player").transform.position, new Vector3(0, 1.5f, 0)) < 0.1f);
		Assert.True(Play.Drawn("label lBullets 12 | 48"));
		Assert.True(Play.Drawn("label lEnemy 0 | 6"));
		Assert.InRange(Play.Health(), 90, 100);
	}

	[Fact]
	public void BodyShotTakesHealthAndHeadShotKills()
	{
		Play.Mission();
		ActivityEnemy enemy = Play.Enemies()[0];
		Assert.True(Scenes.Aim("Body"));
		Engine.Frame();
		Assert.Equal(Color.red, Play.Gun(0).transform.parent.GetComponent<GunCollection>().gunCrossHair[0].GetComponent<GUITexture>().color);
		Assert.True(Play.Press("btnFire"));
		// A body shot leaves the health bar at 0.8, shows its child, and plays hitSound. The
		// magazine drops from 12 to 11.
		Assert.Equal(0.8f, enemy.enemyHealthBar.GetComponent<UISlider>().sliderValue, 3);
		Assert.True(enemy.enemyHealthBar.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("hitSound", Play.Find("__SoundsGame").GetComponent<AudioSource>().clip.name);
		Engine.Frame();
		Assert.True(Play.Drawn("label lBullets 11 | 48"));
		Assert.NotNull(Play.Find("BloodHit(Clone)"));
		Play.Wait(0.5f);
		Assert.True(Scenes.Aim("Head"));
		// A head shot disables the head collider and raises the kill count to 1.
		Assert.True(Play.Press("btnFire"));
		Assert.NotNull(Play.Find("HeadShot(Clone)"));
		Assert.False(enemy.headCol.collider.enabled);
		Engine.Frame();
		Assert.True(Play.Drawn("label lEnemy 1 | 6"));
	}

	[Fact]
	public void StrengthRulesHeadShotAlwaysKillsAndTheDeadTakeNoMore()
	{
		Play.Mission();
		GenerateEnemies spawn = Play.Find("EnemyGeneratePoint").GetComponent<GenerateEnemies>();
		spawn.GenerateEnemyAt(2, 3);
		spawn.GenerateEnemyAt(3, 6);
		ActivityEnemy strong = Play.Find("Enemy3(Clone)").GetComponent<ActivityEnemy>();
		ActivityEnemy middle = Play.Find("Enemy2(Clone)").GetComponent<ActivityEnemy>();
		Engine.Frame();
		// Body damage is scaled by strength: 30 then 3 leave the strength-2 bar at 0.93, and 25
		// then 1 leave the strength-3 bar at 0.88.
		middle.DecreaseHealth(30);
		middle.DecreaseHealth(3);
		strong.DecreaseHealth(25);
		strong.DecreaseHealth(1);
		Assert.Equal(0.93f, middle.enemyHealthBar.GetComponent<UISlider>().sliderValue, 3);
		Assert.Equal(0.88f, strong.enemyHealthBar.GetComponent<UISlider>().sliderValue, 3);
		// The first DecreaseHealth(0) kills the strong enemy despite its remaining health. The
		// second call and the 50 must not add a kill, so the counter reads 1 | 6, and the body is
		// gone 5.1 seconds later.
		strong.DecreaseHealth(0);
		strong.DecreaseHealth(0);
		strong.DecreaseHealth(50);
		Engine.Frame();
		Assert.True(Play.Drawn("label lEnemy 1 | 6"));
		Play.Wait(5.1f);
		Assert.Null(Play.Find("Enemy3(Clone)"));
	}

	[Fact]
	public void BurstFiresThreeAndStopsOnAnEmptyMagazine()
	{
		Play.Mission();
		// Two presses reach gun index 2. One fire press there takes three rounds, 30 down to 27.
		Assert.True(Play.Press("btnChangeGun"));
		Assert.True(Play.Press("btnChangeGun"));
		Play.Wait(0.1f);
		Assert.True(Play.Press("btnFire"));
		Play.Wait(0.5f);
		Assert.True(Play.Drawn("label lBullets 27 | 120"));
		// With 2 rounds left, five presses cycle back to the same gun. The burst stops at 0, hides
		// the fire button and shows the reload warning.
		Play.Gun(2).RemainingBulletsInCurrentMagzine = 2;
		for (int i = 0; i < 5; i++) Assert.True(Play.Press("btnChangeGun"));
		Play.Wait(0.1f);
		Assert.True(Play.Press("btnFire"));
		Play.Wait(0.5f);
		Assert.True(Play.Drawn("label lBullets 0 | 120"));
		Assert.False(Play.Drawn("button btnFire"));
		Assert.True(Play.Find("ReloadWarning").activeSelf);
	}

	[Fact]
	public void ReloadNeedsAFullMagazineInReserveAndStandsUpAfterIt()
	{
		Play.Mission();
		Assert.True(Play.Press("btnFire"));
		Play.Wait(0.5f);
		// One shot leaves 11. The reload refills to 12 and takes 12 from reserve, 48 down to 36.
		// The fire button is hidden at 0.5 seconds and back by 2.
		Assert.True(Play.Press("btnReload"));
		Engine.Frame();
		Assert.True(Play.Drawn("label lBullets 12 | 36"));
		Play.Wait(0.5f);
		Assert.False(Play.Drawn("button btnFire"));
		Play.Wait(1.5f);
		Assert.True(Play.Drawn("button btnFire"));
		// Five presses return to gun 0. With 5 in reserve, less than its 12-round magazine, the
		// reload leaves 11 | 5 and fire stays available.
		Play.Gun(0).remainingTotalBullets = 5;
		for (int i = 0; i < 5; i++) Assert.True(Play.Press("btnChangeGun"));
		Play.Wait(0.5f);
		Assert.True(Play.Press("btnFire"));
		Play.Wait(0.5f);
		Assert.True(Play.Press("btnReload"));
		Engine.Frame();
		Assert.True(Play.Drawn("label lBullets 11 | 5"));
		Assert.True(Play.Drawn("button btnFire"));
	}

	[Fact]
	public void ChangeGunCyclesFiveGunsAndTheScopeZoomsIn()
	{
		Play.Mission();
		// These are the magazine sizes in the order the presses reach them, ending back on the
		// first gun. Each reserve is four magazines, and only the 5-round gun offers the zoom
		// toggle.
		int[] magazines = { 30, 30, 8, 5, 12 };
		foreach (int magazine in magazines)
		{
			Assert.True(Play.Press("btnChangeGun"));
			Play.Wait(0.1f);
			Assert.True(Play.Drawn("label lBullets " + magazine + " | " + magazine * 4));
			Assert.Equal(magazine == 5, Play.Drawn("toggle btnZoom off"));
			if (magazine != 5) continue;
			GunCollection guns = Play.Find("Weapons").GetComponent<GunCollection>();
			Assert.True(guns.gunCrossHair[1].activeSelf);
			// Zoom narrows the view from 60 to 40 and swaps crosshair 1 for crosshair 2. The value
			// button steps 40 to 20 and back to 40. Zoom off restores 60, and so does running to
			// the next post while zoomed.
			Assert.True(Play.Press("btnZoom"));
			Assert.Equal(40, Camera.main.fieldOfView);
			Assert.True(guns.gunCrossHair[2].activeSelf);
			Play.Wait(0.1f);
			Assert.True(Play.Press("btnZoomValue"));
			Assert.Equal(20, Camera.main.fieldOfView);
			Play.Wait(0.1f);
			Assert.True(Play.Press("btnZoomValue"));
			Assert.Equal(40, Camera.main.fieldOfView);
			Assert.True(Play.Press("btnZoom"));
			Assert.Equal(60, Camera.main.fieldOfView);
			Assert.True(Play.Press("btnZoom"));
			Play.Wait(0.1f);
			Assert.True(Play.Press("btnZoomValue"));
			Assert.True(Play.Press("btnMoveNextR"));
			Play.Wait(6);
			Assert.Equal(60, Camera.main.fieldOfView);
			Assert.True(guns.gunCrossHair[1].activeSelf && guns.gunCrossHair[1].GetComponent<GUITexture>().enabled);
		}
		Assert.True(Play.Find("Weapons").GetComponent<GunCollection>().gunCrossHair[0].activeSelf);
	}

	[Fact]
	public void CrouchLowersThePlayerAndBlocksNormalHits()
	{
		ActivityPlayer player = Play.Mission();
		int health = Play.Health();
		// Crouching lowers the player to y 0.7 and disables the CharacterController, and a hit of
		// 5 then does nothing. Standing again at 1.5, the same hit takes 5 and spawns a pain fade.
		Assert.True(Play.Press("btnSit"));
		Assert.Equal(0.7f, player.transform.position.y, 3);
		Assert.False(player.GetComponent<CharacterController>().enabled);
		Engine.Frame();
		Assert.False(Play.Drawn("button btnFire"));
		player.DecreaseHealth(5);
		Play.Wait(0.1f);
		Assert.Equal(health, Play.Health());
		Assert.True(Play.Press("btnSit"));
		Assert.Equal(1.5f, player.transform.position.y, 3);
		player.DecreaseHealth(5);
		Play.Wait(0.1f);
		Assert.Equal(health - 5, Play.Health());
		Assert.NotNull(Play.Find("PainFade(Clone)"));
	}

	[Fact]
	public void LeftAndRightRunToTheNextPostAndHideAtTheEnds()
	{
		ActivityPlayer player = Play.Mission();
		// From x 0, right runs for under six seconds at status 7 to x 6 and hides the right
		// button. Two lefts from there end at x -6.
		Assert.True(Play.Press("btnMoveNextR"));
		Assert.Equal(7, SettingsGame.GetGameStatus());
		Play.Wait(6);
		Assert.Equal(2, SettingsGame.GetGameStatus());
		Assert.Equal(6, player.transform.position.x, 1);
		Assert.False(Play.Drawn("button btnMoveNextR"));
		Assert.True(Play.Press("btnMoveNextL"));
		Play.Wait(6);
		Assert.True(Play.Press("btnMoveNextL"));
		Play.Wait(6);
		Assert.Equal(-6, player.transform.position.x, 1);
		Assert.False(Play.Drawn("button btnMoveNextL"));
		Assert.True(Play.Drawn("button btnMoveNextR"));
	}

	[Fact]
	public void PauseFreezesAndResumeReplayAndMenuLeaveIt()
	{
		Play.Mission();
		// Pause sets status 3, stops time, asks for an ad, and holds enemies still for two
		// seconds. Resume gives status 2 and scale 1, replay reloads Game at status 1, and the
		// main menu is left with scale 1.
		Assert.True(Play.Press("btnPause"));
		Assert.Equal(3, SettingsGame.GetGameStatus());
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Said("StartAppInterstitialAd: interstitial asked for (stand-in, nothing shown)"));
		Vector3 at = Play.Enemies()[0].transform.position;
		Play.Wait(2);
		Assert.Equal(at, Play.Enemies()[0].transform.position);
		Assert.True(Play.Press("btnResume"));
		Assert.Equal(2, SettingsGame.GetGameStatus());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Press("btnPause"));
		Assert.True(Play.Press("btnReplay"));
		Play.Wait(0.1f);
		Assert.Equal("Game", Play.Scene);
		Assert.Equal(1, SettingsGame.GetGameStatus());
		Assert.True(Play.Press("btnStartMission", "Start"));
		Play.Wait(5);
		Assert.True(Play.Press("btnPause"));
		Assert.True(Play.Press("btnMainmenu"));
		Assert.Equal("Mainmenu", Play.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BackKeyOnTheMissionDialogOrPauseScreenLeavesWithTimeRunning()
	{
		// Shared by both cases: time is stopped on arrival, the back key reaches the main menu,
		// and its Start leads to SelectLevel within two seconds.
		System.Action backThenMenuStart = () =>
		{
			Assert.Equal(0, Time.timeScale);
			Engine.Back();
			Play.Wait(1);
			Assert.True(Play.Press("btnBg", "Start"));
			Play.Wait(2);
			Assert.Equal("SelectLevel", Play.Scene);
		};
		Play.Open("Game");
		backThenMenuStart();
		Play.Mission();
		Assert.True(Play.Press("btnPause"));
		backThenMenuStart();
	}

	[Fact]
	public void SoundSwitchedOffOnTheMenuStaysOffThroughALevel()
	{
		Play.Open("Mainmenu");
		// The sound toggle pressed on the menu is still 0 after Game loads, and the game's sound
		// source stays silent.
		Assert.True(Play.Press("btnSound"));
		Engine.Load("Game");
		Play.Wait(1);
		Assert.True(Play.Press("btnStartMission", "Start"));
		Assert.Equal(0, SettingsGame.GetSoundOn());
		Assert.False(Play.Find("__SoundsGame").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void VictoryOnlyWhenAllEnemiesOfTheLevelAreGeneratedAndKilled()
	{
		ActivityPlayer player = Play.Mission();
		// Heads of enemies at cover are shot every 0.2 seconds. At 3 kills of 6 the status must
		// still be 2. Shooting on must reach status 4 with the victory animation, then GameOver 4
		// to 6.5 seconds later and level 2 unlocked.
		for (int i = 0; i < 50 && !Play.Drawn("label lEnemy 3 | 6"); i++)
		{
			Play.ShootStandingEnemies();
			Play.Wait(0.2f);
		}
		Assert.Equal(2, SettingsGame.GetGameStatus());
		Assert.True(Play.Drawn("label lEnemy 3 | 6"));
		for (int i = 0; i < 400 && SettingsGame.GetGameStatus() == 2; i++)
		{
			Play.ShootStandingEnemies();
			Play.Wait(0.2f);
		}
		Assert.Equal(4, SettingsGame.GetGameStatus());
		Assert.True(Play.Find("Soldier").GetComponent<Animator>().GetBool("Victory"));
		Assert.Equal("successHitSound", Play.Find("__SoundsGame").GetComponent<AudioSource>().clip.name);
		Play.Wait(4);
		Assert.Equal("Game", Play.Scene);
		Play.Wait(2.5f);
		Assert.Equal("GameOver", Play.Scene);
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("label lblText Mission Accomplished"));
		Assert.Equal(2, SettingsGame.GetGameLevelUnlocked());
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(5, 1)]
	[InlineData(9, 2)]
	[InlineData(10, 3)]
	public void EnvironmentIsPickedByLevel(int level, int pieces)
	{
		// Levels 1, 5, 9 and 10 turn on 0 to 3 environment pieces. The wall texture suffix is
		// level % 3 and the building suffix level % 4, so level 10 gives LeftWall1 and BuildingA2.
		Play.Open("Game", level);
		int on = 0;
		foreach (GameObject piece in Play.Find("GameState").GetComponent<PauseController>().environmentChange) if (piece.activeSelf) on++;
		Assert.Equal(pieces, on);
		ChangeEnvironment environment = Play.Find("Environment").GetComponent<ChangeEnvironment>();
		Assert.Equal("LeftWall" + level % 3, environment.walls[0].mainTexture.name);
		Assert.Equal("BuildingA" + level % 4, environment.building[0].mainTexture.name);
	}

	[Fact]
	public void ShotsFlashEjectShellsAndEffectsAndBodiesAreRemoved()
	{
		Play.Mission();
		Assert.True(Play.Press("btnChangeGun"));
		Play.Wait(0.1f);
		// The submachine gun fires at ground point (0, 0, 5). The muzzle light is off after 1
		// second, the shell lies at y 0, the dirt is gone by 2.1 seconds and the shell by 15.1.
		Camera.main.transform.LookAt(new Vector3(0, 0, 5));
		Assert.True(Play.Press("btnFire"));
		GameObject gun = Play.Find("SubmachineGun");
		Assert.True(gun.transform.Find("MuzzleLight").GetComponent<Light>().enabled);
		Assert.Equal(1, gun.transform.Find("BulletTrace").GetComponent<ParticleEmitter>().particleCount);
		GameObject dirt = Play.Find("DirtHit(Clone)");
		Assert.NotNull(dirt);
		GameObject shell = Play.Find("BulletShell(Clone)");
		Play.Wait(1);
		Assert.False(gun.transform.Find("MuzzleLight").GetComponent<Light>().enabled);
		Assert.Equal(0, shell.transform.position.y, 3);
		Play.Wait(1.1f);
		Assert.False(dirt);
		Play.Wait(13);
		Assert.False(shell);
		// A GunShotEffect with no emitter logs a line naming its object.
		new GameObject("Smoke").AddComponent<GunShotEffect>().ShowGunShotEffect();
		Assert.True(Play.Said("ParticleEmitter is Null, assign again: Smoke"));
	}
}
