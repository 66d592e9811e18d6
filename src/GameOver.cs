/*
 * Shows the end-of-level screen. Start reads the stored game status and level, picks the heading
 * and message, may unlock the next level, then resets the status to 0 so the result is read only
 * once. OnGUI draws the labels and buttons every frame. Each button plays the click sound, fades
 * out and loads another scene. Replay and next level first set the level to play, then go through
 * ChangeScene to the Loading scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public GUIStyle btnBack;
	public GUIStyle btnLevelSelection;
	public GUIStyle btnNextLevel;
	public GUIStyle btnReplay;
	public GUIStyle lblText;
	public GUIStyle lblGameOverMsg;
	
	string lblTextMsg;
	string gameOverMsg;
	int gameResult;
	int thisGameLevel;
	int totalGameLevels;
		
	void Start () {		
		btnBack.fontSize = Screen.width / 32;
		lblText.fontSize = Screen.width / 16;
		lblGameOverMsg.fontSize = Screen.width / 28;		
		
		thisGameLevel = SettingsGame.GetGameLevel();
		// Highest level from which a next level can be offered. For example, a total of 13 gives
		// 12, so level 12 shows no next-level button and unlocks nothing.
		totalGameLevels = GameConstants.GetTotalGameLevels()-1;		
		gameResult = SettingsGame.GetGameStatus();
		
		if(gameResult==6){
			lblTextMsg = "Time Out";
			gameOverMsg += "You are out of time, be quick next time";
		}
		else if(gameResult==5){
			lblTextMsg = "Mission Failed";
			gameOverMsg = "Wanna restart level: "+SettingsGame.GetGameLevel();
		}
		else if(gameResult==4){
			lblTextMsg = "Mission Accomplished";
			gameOverMsg += "Wanna move to next level: "+ (SettingsGame.GetGameLevel()+1);
			// Unlocks only when the level just won is the newest unlocked one, so replaying an
			// older level never moves the unlock point.
			if(SettingsGame.GetGameLevelUnlocked()==SettingsGame.GetGameLevel() && thisGameLevel<totalGameLevels){
				SettingsGame.SetGameLevelUnlocked(SettingsGame.GetGameLevelUnlocked()+1);
			}
		}
		SettingsGame.SetGameStatus(0);
		
		
		GameObject.Find("__MusicGame").SendMessage("PlayMusic",1);
		GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
	}
	
	void OnGUI() {		
		GUI.Label (new Rect (Screen.width / 3f, Screen.height / 4.3f, Screen.width / 3, Screen.height / 6), lblTextMsg, lblText);
		GUI.Label (new Rect (Screen.width / 4f, Screen.height / 2.4f, Screen.width / 2, Screen.height / 8), gameOverMsg, lblGameOverMsg);
		if (GUI.Button (new Rect (Screen.width / 22, Screen.height / 12, Screen.width / 10, Screen.width / 10), "", btnBack))
		{
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
			GameObject.Find("FadeInOut").SendMessage("FadeOut");
			Application.LoadLevel("Mainmenu");
		}
		if (GUI.Button(new Rect (Screen.width / 4, Screen.height / 1.55f, Screen.width / 10, Screen.width / 10), "", btnLevelSelection))
		{
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
			GameObject.Find("FadeInOut").SendMessage("FadeOut");
			Application.LoadLevel("SelectLevel");
		}
		if (GUI.Button(new Rect (Screen.width / 2.11f, Screen.height / 1.55f, Screen.width / 10, Screen.width / 10), "", btnReplay))
		{
			SettingsGame.SetGameLevel(SettingsGame.GetGameLevel());
			ChangeScene();
		}
		// The next level is offered only after status 4 and below the last level, matching the
		// unlock rule in Start.
		if(gameResult==4 && thisGameLevel<totalGameLevels){
			if (GUI.Button(new Rect (Screen.width - Screen.width / 3.2f, Screen.height / 1.55f, Screen.width / 10, Screen.width / 10), "", btnNextLevel))
			{
				SettingsGame.SetGameLevel(SettingsGame.GetGameLevel()+1);
				ChangeScene();
			}
		}
	}
	
	void ChangeScene(){
		SettingsGame.SetGameStatus(0);
		
		GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
		GameObject.Find("FadeInOut").SendMessage("FadeOut");
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// On Android the back key quits the application straight from this screen.
	/// </summary>
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
				GameObject.Find("FadeInOut").SendMessage("FadeOut");
				Application.Quit();
				return;
			}    
		}
	}
}
