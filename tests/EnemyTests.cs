/*
 * Play-throughs of the Game scene that check enemy behaviour: taking cover at target posts,
 * harmful fire, wave sizes and kinds per level, grenade and missile warnings and blasts, and death
 * leading to the failed screen. Each test starts from Play.Mission or Play.Open, which reset the
 * engine and settings. It then moves simulated time on with Play.Wait or single Engine.Frame
 * calls, and reads results from the scene, the drawn HUD entries and SettingsGame. Setting the
 * status to 0 stops ordinary enemy fire, as the second test shows, so a later health drop comes
 * only from the blast being measured.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void EnemiesTakeCoverShootAndMoveOnAfterFiftySeconds()
	{
		Play.Mission();
		Play.Wait(3);
		List<ActivityEnemy> enemies = Play.Enemies();
		Assert.Equal(3, enemies.Count);
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal("Enemy1(Clone)", enemies[i].name);
			// Enemy i must stand within 0.1 of its own i-th target destination, so the three
			// first-wave enemies occupy different posts.
			Assert.True(Vector3.Distance(enemies[i].transform.position, enemies[i].targetDestinations[i].position) < 0.1f);
		}
		int health = Play.Health();
		Play.Wait(10);
		Assert.True(Play.Health() < health);
		// After 3 + 10 + 37 = 50 seconds past Play.Mission, the first enemy must be more than one
		// unit away from its post.
		Play.Wait(37);
		Assert.True(Vector3.Distance(enemies[0].transform.position, enemies[0].targetDestinations[0].position) > 1);
	}

	[Fact]
	public void EnemyFireHarmsOnlyWhileTheStatusIsTwo()
	{
		Play.Mission();
		SettingsGame.SetGameStatus(0);
		int health = Play.Health();
		Play.Wait(20);
		Assert.Equal(health, Play.Health());
		SettingsGame.SetGameStatus(2);
		Play.Wait(20);
		Assert.True(Play.Health() < health);
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(10, 6)]
	public void NoNewWaveWhileTheLevelsCapIsAlive(int level, int alive)
	{
		// With no kills for 26 seconds, the count must equal the level's cap exactly: 3 at level 1
		// and 6 at level 10.
		Play.Mission(level);
		Play.Wait(26);
		Assert.Equal(alive, Play.Enemies().Count);
	}

	[Theory]
	[InlineData(1, "11")]
	[InlineData(15, "12123")]
	public void WaveKindsByLevelAndEveryFifthWaveTheStaticKindAtTheSpawnPoints(int level, string waves)
	{
		Play.Mission(level);
		string kinds = "";
		List<ActivityEnemy> seen = new List<ActivityEnemy>();
		// Each new enemy appends its enemyStrength digit to kinds. It is copied into started on
		// the next pass and killed after that pass's one-second wait, which lets the next wave
		// come. Strength-3 enemies must stand at one of the three listed points.
		for (int t = 0; t < 110; t++)
		{
			List<ActivityEnemy> started = new List<ActivityEnemy>(seen);
			foreach (ActivityEnemy e in Play.Enemies())
			{
				if (seen.Contains(e)) continue;
				seen.Add(e);
				kinds += e.enemyStrength;
				if (e.enemyStrength == 3) Assert.Contains(e.transform.position, new List<Vector3> { new Vector3(-4, 0, 16), new Vector3(0, 0, 17), new Vector3(4, 0, 16) });
			}
			Play.Wait(1);
			foreach (ActivityEnemy e in started) e.DecreaseHealth(0);
		}
		string expected = "";
		// Each digit stands for a wave of three enemies, so "12123" expects "111222111222333". At
		// level 15, the fifth wave is strength 3.
		foreach (char wave in waves) expected += new string(wave, 3);
		Assert.Equal(expected, kinds);
	}

	[Fact]
	public void GrenadeWarnsThenIsThrownAndItsBlastHurts()
	{
		Play.Mission(3);
		GameObject[] warnings = Play.Find("Player").GetComponent<ActivityPlayer>().grenadeWarnings;
		// This polls in 0.1-second steps, for up to 60 seconds, until the first warning shows. The
		// second warning must be on 3.1 seconds later, and both must be off a second after that,
		// with a grenade in the scene.
		for (int i = 0; i < 600 && !warnings[0].activeSelf; i++) Play.Wait(0.1f);
		Assert.Equal(1, SettingsGame.GetMGWarningOn());
		Play.Wait(3.1f);
		Assert.True(warnings[1].activeSelf);
		Play.Wait(1);
		Assert.False(warnings[0].activeSelf || warnings[1].activeSelf);
		GameObject grenade = Play.Find("Grenade(Clone)");
		Assert.NotNull(grenade);
		SettingsGame.SetGameStatus(0);
		Play.Wait(8);
		int health = Play.Health();
		Play.Wait(1.5f);
		// A destroyed GameObject converts to false. So the blast, expected between 8 and 9.5
		// seconds after the throw, must have removed the grenade and taken 10 to 20 health.
		Assert.False(grenade);
		Assert.InRange(health - Play.Health(), 10, 20);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(3, true)]
	public void GrenadesOnlyFromLevelThreeAndOneWarningAtATime(int level, bool grenades)
	{
		Play.Mission(level);
		GameObject[] warnings = Play.Find("Player").GetComponent<ActivityPlayer>().grenadeWarnings;
		bool seen = false;
		for (int i = 0; i < 600; i++)
		{
			Play.Wait(0.1f);
			// Both warnings may never show in the same 0.1-second sample. A grenade counts as seen
			// through the first warning or a Grenade(Clone) object.
			Assert.False(warnings[0].activeSelf && warnings[1].activeSelf);
			seen |= warnings[0].activeSelf || Play.Find("Grenade(Clone)") != null;
		}
		Assert.Equal(grenades, seen);
	}

	[Fact]
	public void EnemyKilledDuringItsWarningNeitherThrowsNorShootsAgain()
	{
		Play.Mission(10);
		GameObject[] warnings = Play.Find("Player").GetComponent<ActivityPlayer>().grenadeWarnings;
		for (int i = 0; i < 600 && !warnings[0].activeSelf; i++) Play.Wait(0.1f);
		// The holder is the enemy whose enemyNumber equals the one SettingsGame records for the
		// active warning.
		ActivityEnemy holder = Play.Enemies().Find(e => e.enemyNumber == SettingsGame.GetMGWarningEnemy());
		Animator anim = holder.GetComponent<Animator>();
		holder.DecreaseHealth(0);
		// For 260 frames after the kill, the dead holder may raise neither animator flag, and the
		// warning may not stay on under its number.
		for (int i = 0; i < 260; i++)
		{
			Engine.Frame();
			Assert.False(anim.GetBool("Shoot") || anim.GetBool("GrenadeThrow"));
			Assert.False(SettingsGame.GetMGWarningOn() == 1 && SettingsGame.GetMGWarningEnemy() == holder.enemyNumber);
		}
		Assert.False(holder.gameObject);
	}

	[Fact]
	public void BlastHurtsAPlayerInsideItOnce()
	{
		ActivityPlayer player = Play.Mission();
		SettingsGame.SetGameStatus(0);
		int health = Play.Health();
		// The explosion prefab is taken from the first enemy's grenade and placed on the player.
		// Its 10 to 20 damage must land once and not grow over the next two seconds.
		GameObject explosion = Play.Enemies()[0].grenade.GetComponent<GrenadeEffect>().grenadeExplosion;
		Object.Instantiate(explosion, player.transform.position, Quaternion.identity);
		Play.Wait(1);
		int damage = health - Play.Health();
		Assert.InRange(damage, 10, 20);
		Play.Wait(2);
		Assert.Equal(health - damage, Play.Health());
	}

	[Theory]
	[InlineData(-1, 10, 20)]
	[InlineData(-2, 18, 30)]
	public void GrenadeAndMissileDamageRanges(int kind, int min, int max)
	{
		ActivityPlayer player = Play.Mission();
		SettingsGame.SetGameStatus(0);
		for (int i = 0; i < 3; i++)
		{
			int health = Play.Health();
			player.DecreaseHealth(kind);
			Engine.Frame();
			Assert.InRange(health - Play.Health(), min, max);
		}
	}

	[Fact]
	public void MissileWarnsFliesHomesFallsAndExplodesOnThePlayer()
	{
		Play.Mission(5);
		GameObject[] warnings = Play.Find("Player").GetComponent<ActivityPlayer>().missileWarnings;
		for (int i = 0; i < 300 && !warnings[0].activeSelf; i++) Play.Wait(0.1f);
		GameObject missile = Play.Find("Missile(Clone)");
		Assert.True(Vector3.Distance(missile.transform.position, Play.Find("MissileLauncher").GetComponent<MissileGeneration>().missiles[0].transform.position) < 0.1f);
		Play.Wait(2);
		Assert.True(warnings[1].activeSelf && !warnings[0].activeSelf);
		SettingsGame.SetGameStatus(0);
		int health = Play.Health();
		// Health is sampled every 0.02 seconds while the missile exists, so it holds the value
		// from just before impact when the loop ends.
		for (int i = 0; i < 1000 && missile; i++)
		{
			health = Play.Health();
			Play.Wait(0.02f);
		}
		Assert.False(missile);
		Assert.False(warnings[1].activeSelf);
		Assert.True(Vector3.Distance(Play.Find("GrenadeExplosion(Clone)").transform.position, Play.Find("Player").transform.position) < 4);
		Play.Wait(0.2f);
		Assert.InRange(health - Play.Health(), 18, 30);
	}

	[Fact]
	public void NoMissilesBelowLevelFive()
	{
		Play.Mission(4);
		Assert.Null(Play.Find("MissileLauncher"));
		for (int i = 0; i < 30; i++)
		{
			Play.Wait(1);
			Assert.Null(Play.Find("Missile(Clone)"));
		}
	}

	[Theory]
	[InlineData(100)]
	[InlineData(-1)]
	public void DeathFromEitherDamageShowsMissionFailed(int damage)
	{
		ActivityPlayer player = Play.Mission();
		// Damage of 100 or -1 is repeated, up to 20 times, while the status stays 2. Either way
		// the status must end at 5.
		for (int i = 0; i < 20 && SettingsGame.GetGameStatus() == 2; i++) player.DecreaseHealth(damage);
		Assert.Equal(5, SettingsGame.GetGameStatus());
		Assert.True(Play.Find("Soldier").GetComponent<Animator>().GetBool("Die"));
		Assert.True(Play.Find("ThirdPersonCamera").GetComponent<SmoothFollow>().enabled);
		Assert.False(Play.Find("ThirdPersonCamera").GetComponent<ThirdPersonCamera>().enabled);
		Assert.False(player.reloadWarning.renderer.enabled);
		Assert.False(player.grenadeWarnings[0].guiTexture.enabled);
		// GameOver must load between 2.9 and 3.1 seconds after death, and its labels appear a tick
		// later.
		Play.Wait(2.9f);
		Assert.Equal("Game", Play.Scene);
		Play.Wait(0.2f);
		Assert.Equal("GameOver", Play.Scene);
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("label lblText Mission Failed"));
		Assert.True(Play.Drawn("label lblGameOverMsg Wanna restart level: 1"));
	}
}
