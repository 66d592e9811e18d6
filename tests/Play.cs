using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the host's scenes the way the host does: load, press, wait, read what was drawn and said.
static class Play
{
	public static void Open(string scene, int level = 1, int unlocked = 1, int status = 0)
	{
		Engine.Reset();
		Scenes.Setup();
		SettingsGame.SetGameLevel(level);
		SettingsGame.SetGameLevelUnlocked(unlocked);
		SettingsGame.SetGameStatus(status);
		Engine.Load(scene);
		Engine.Run(1);
	}

	public static bool Press(string style, string text = null) { return Engine.Press(style, text); }
	public static void Wait(float seconds) { Engine.Run(seconds); }
	public static bool Drawn(string entry) { return Engine.Drawn.Contains(entry); }
	public static bool Said(string line) { return Engine.Lines.Contains(line); }
	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Scene { get { return Application.loadedLevelName; } }

	// The Game scene at a level, the mission started and the soldier at his first post.
	public static ActivityPlayer Mission(int level = 1)
	{
		Open("Game", level, level);
		Assert.True(Press("btnStartMission", "Start"));
		Wait(5);
		Assert.Equal(2, SettingsGame.GetGameStatus());
		return Find("Player").GetComponent<ActivityPlayer>();
	}

	public static List<ActivityEnemy> Enemies()
	{
		List<ActivityEnemy> all = new List<ActivityEnemy>();
		foreach (GameObject go in Engine.Scene()) if (go.GetComponent<ActivityEnemy>() != null) all.Add(go.GetComponent<ActivityEnemy>());
		return all;
	}

	public static Gun Gun(int index) { return Find("Weapons").GetComponent<GunCollection>().guns[index].GetComponent<Gun>(); }

	// The health the HUD shows.
	public static int Health()
	{
		string label = Engine.Drawn.Find(d => d.StartsWith("label lHealth "));
		return int.Parse(label.Substring(14));
	}

	// Aims at the head of every enemy that stands at cover and fires, reloading when empty.
	public static void ShootStandingEnemies()
	{
		foreach (ActivityEnemy e in Enemies())
		{
			if (e.GetComponent<CharacterController>().enabled || !e.headCol.collider.enabled) continue;
			Camera.main.transform.LookAt(e.headCol.transform.position);
			if (!Press("btnFire")) Press("btnReload");
			Wait(0.3f);
		}
	}
}
