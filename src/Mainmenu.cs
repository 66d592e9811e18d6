/*
 * Runs the main menu. Start resets the game status, reads the sound and music settings, sizes the
 * styles and builds two animated GUI areas: one for the main buttons, and one sliding in from the
 * right for sound, music and information. OnGUI draws both areas each frame through their
 * callbacks. Start and Exit play exit animations and a fade, store the choice in num and call
 * ChangeScene 1.3 seconds later, which loads level selection or quits.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour
{
	public GUIStyle wMenu;
	public GUIStyle btnBg;
	public GUIStyle btnInfo;
	public GUIStyle btnMusic;
	public GUIStyle btnSound;
	
	private GUIArea menu;
	private GUIArea volumeMenu;
	
	int selectedTransition = 0;
	/// <summary>
	/// Scene choice saved for the delayed ChangeScene: 0 quits, 1 loads level selection.
	/// </summary>
	int num;
	float transitionSpeed = 0.25f;
	
	bool isMusicOn = true;
	bool isSoundOn = true;	
	
	void Start () {
		SettingsGame.SetGameStatus(0);
		isMusicOn = SettingsGame.GetMusicOn()==1 ? true:false;
		isSoundOn = SettingsGame.GetSoundOn()==1 ? true:false;

		wMenu.fontSize = Screen.width / 28;
		btnBg.fontSize = Screen.width / 20;		
		btnBg.fixedHeight = Screen.height/9;		
		// The main area is centred horizontally, a quarter of the width in and half the width
		// wide.
		menu = new GUIArea(menuFunction,new Rect(Screen.width/4, Screen.height / 3f, Screen.width/2, Screen.height/2f));
		volumeMenu = new GUIArea(VolumeMenuFunction,new Vector2(0.25f, 1), "right");

		menu.enterSpinScale(0.5f);
		volumeMenu.enterRight(transitionSpeed * 2);
		
		GameObject.Find("__MusicGame").SendMessage("PlayMusic",1);
		GameObject.Find("StartAppInterstitialAd").SendMessage("ShowInterstitialAd");		
	}
	
	void OnGUI() {		
		menu.displayGUI();
		volumeMenu.displayGUI();
	}
	
	void VolumeMenuFunction () {
		
		GUILayout.BeginVertical("",wMenu);
		GUILayout.FlexibleSpace();
		
		// GUI.Toggle returns the new state every frame, so the setting is written only when it
		// differs from the cached flag, not on every redraw.
		bool SoundToggleOn = GUI.Toggle(new Rect(volumeMenu.myRect.width / 2.5f, volumeMenu.myRect.height / 2.9f, volumeMenu.myRect.width / 2.5f, volumeMenu.myRect.width / 2.5f),isSoundOn, "", btnSound);
		if(SoundToggleOn!=isSoundOn){
			if(SoundToggleOn)
				SettingsGame.SetSoundOn(1);
			else
				SettingsGame.SetSoundOn(0);
			
			isSoundOn=SoundToggleOn;
		}	
		
		GUILayout.FlexibleSpace();
		
		bool MusicToggleOn = GUI.Toggle(new Rect(volumeMenu.myRect.width / 2.5f, volumeMenu.myRect.height / 1.9f, volumeMenu.myRect.width / 2.5f, volumeMenu.myRect.width / 2.5f),isMusicOn, "", btnMusic);
		// Unlike sound, a music change is also sent to the music object so playback switches at
		// once.
		if(MusicToggleOn!=isMusicOn){
			if(MusicToggleOn){
				SettingsGame.SetMusicOn(1);
				GameObject.Find("__MusicGame").SendMessage("ToggleMusic",true);
			}
			else{
				SettingsGame.SetMusicOn(0);
				GameObject.Find("__MusicGame").SendMessage("ToggleMusic",false);
			}
			
			isMusicOn=MusicToggleOn;
		}		
		
		GUILayout.FlexibleSpace();
		
		if (GUI.Button (new Rect(volumeMenu.myRect.width / 2.5f, volumeMenu.myRect.height / 1.4f, volumeMenu.myRect.width / 2.5f, volumeMenu.myRect.width / 2.5f), "", btnInfo)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
			GameObject.Find("FadeInOut").SendMessage("FadeOut");
			Application.LoadLevel("Information");
		}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
	
	void menuFunction () {
		GUILayout.BeginVertical("",wMenu);		
		GUILayout.FlexibleSpace();
			
		if (GUILayout.Button ("Start", btnBg)){ MenuChangeSceneButtonClicked(1);}
		GUILayout.FlexibleSpace();
			
		if (GUILayout.Button ("Rate Us", btnBg)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.zennetor.death.shooter.commando3d");
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button ("More Games", btnBg)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			if (Application.platform == RuntimePlatform.Android) 
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Zennetor+Technology+Group");
			else
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Zennetor+Technology+Group");
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button ("Exit", btnBg)){ MenuChangeSceneButtonClicked(0);}
		
		GUILayout.EndVertical();		
	}
	
	void MenuChangeSceneButtonClicked(int scene){
		menu.exitSpinScale(0.5f);		
		volumeMenu.exitRight(transitionSpeed * 5);
		
		GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
		GameObject.Find("FadeInOut").SendMessage("FadeOut");
		
		switch(scene){
			// The delay lets the exit animations and fade play before the scene changes. num
			// carries the choice to ChangeScene because Invoke passes no arguments.
			case 0: num = scene; Invoke("ChangeScene",1.3f); break;
			case 1: num = scene; Invoke("ChangeScene",1.3f); break;
		}
	}
	
	void ChangeScene(){		
		switch(num){
			case 0: Application.Quit(); break;
			case 1: Application.LoadLevel("SelectLevel"); break;
		}
	}
	
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// The Android back key acts like Exit.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				MenuChangeSceneButtonClicked(0);
				return;
			}    
		}
	}
}
