using UnityEngine;

/// <summary>
/// The game's settings and shared state, kept in PlayerPrefs as 0/1 flags and numbers.
/// </summary>
public static class SettingsGame
{
	public static int GetGameStatus() { return PlayerPrefs.GetInt("GameStatus", 0); }
	public static void SetGameStatus(int value) { PlayerPrefs.SetInt("GameStatus", value); }
	
	public static int GetGameLevel() { return PlayerPrefs.GetInt("GameLevel", 1); }
	public static void SetGameLevel(int value) { PlayerPrefs.SetInt("GameLevel", value); }
	
	public static int GetGameLevelUnlocked() { return PlayerPrefs.GetInt("GameLevelUnlocked", 1); }
	public static void SetGameLevelUnlocked(int value) { PlayerPrefs.SetInt("GameLevelUnlocked", value); }
	
	public static int GetSoundOn() { return PlayerPrefs.GetInt("SoundOn", 1); }
	public static void SetSoundOn(int value) { PlayerPrefs.SetInt("SoundOn", value); }
	
	public static int GetMusicOn() { return PlayerPrefs.GetInt("MusicOn", 1); }
	public static void SetMusicOn(int value) { PlayerPrefs.SetInt("MusicOn", value); }
	
	//Missile or grenade warning showing, and the enemy number that holds the grenade warning
	public static int GetMGWarningOn() { return PlayerPrefs.GetInt("MGWarningOn", 0); }
	public static void SetMGWarningOn(int value) { PlayerPrefs.SetInt("MGWarningOn", value); }
	
	public static int GetMGWarningEnemy() { return PlayerPrefs.GetInt("MGWarningEnemy", 0); }
	public static void SetMGWarningEnemy(int value) { PlayerPrefs.SetInt("MGWarningEnemy", value); }
}
