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
}
