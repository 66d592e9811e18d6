/*
 * Controls the in-game pause flow through the shared game status. Start turns on extra environment
 * objects by level, sets status 1 and starts music track 3. ChangeGameStatus stores the status
 * here and in the settings and forwards it to the player object. OnGUI shows a pause button while
 * the status is 2. At status 3 it shows a full-screen overlay with resume, replay and main menu
 * buttons.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
	public GUIStyle btnPause;
	public GUIStyle btnResume;
	public GUIStyle btnReplay;
	public GUIStyle btnMainmenu;	
	
	public Texture bgPause;
	public int gameStatusCheck;

	public GameObject[] environmentChange;
	
	void Start (){
		// Each threshold adds one more object, so level 10 and above turns on all three. For
		// example, level 5 turns on only the first.
		if(SettingsGame.GetGameLevel()>3){
			environmentChange[0].SetActive(true);
		}
		if(SettingsGame.GetGameLevel()>6){
			environmentChange[1].SetActive(true);
		}
		if(SettingsGame.GetGameLevel()>9){
			environmentChange[2].SetActive(true);
		}
		
		ChangeGameStatus(1);
		
		GameObject.Find("__MusicGame").SendMessage("PlayMusic",3);	
	}

	public void ChangeGameStatus(int num){
		print("PauseController-ChangeGameStatus: "+num);
		
		if(SettingsGame.GetGameStatus()==1){
			if(SettingsGame.GetGameStatus()!=2 && SettingsGame.GetGameStatus()!=7)
				Time.timeScale = 1;
		}
		
		gameStatusCheck = num;
		SettingsGame.SetGameStatus(gameStatusCheck);
		// The player object is found by its Player tag and receives the same status, keeping both
		// in step.
		GameObject.FindGameObjectWithTag("Player").SendMessage("ChangeGameStatus",gameStatusCheck);
	}
	
	void OnGUI() {
		if(gameStatusCheck==2){			
			if (GUI.Button (new Rect (Screen.width / 48, Screen.height / 30, Screen.width / 12, Screen.width / 12), "", btnPause))
			{	
				print("Paused clicked");
				// Time scale 0 stops time-based updates while paused. Every button that leaves
				// status 3 sets it back to 1.
				Time.timeScale = 0;
				// SendMessage calls ChangeGameStatus on this object's components, including this
				// one.
				gameObject.SendMessage("ChangeGameStatus",3);
				
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				GameObject.Find("StartAppInterstitialAd").SendMessage("ShowInterstitialAd");				
			}		
		}
		else if(gameStatusCheck==3){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bgPause);
			
			if (GUI.Button (new Rect (Screen.width / 1.295f - Screen.width / 10, Screen.height / 2.9f, Screen.width / 6, Screen.width / 6), "", btnResume))
			{	
				print("Resume clicked");
				
				Time.timeScale = 1;
				gameObject.SendMessage("ChangeGameStatus",2);
				
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
			}
			if (GUI.Button (new Rect (Screen.width / 2.4f - 0, Screen.height / 2.9f, Screen.width / 6, Screen.width / 6), "", btnReplay))
			{	
				print("Replay clicked");				
				Time.timeScale = 1;
				SettingsGame.SetGameStatus(0);
				// Replay keeps the same level and goes through the Loading scene to restart it.
				SettingsGame.SetGameLevel(SettingsGame.GetGameLevel());
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");				
				Application.LoadLevel("Loading");
			}
			if (GUI.Button (new Rect (Screen.width / 15 + Screen.width / 10, Screen.height / 2.9f, Screen.width / 6, Screen.width / 6), "", btnMainmenu))
			{	
				print("Mainmenu clicked");				
				Time.timeScale = 1;
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				Application.LoadLevel("Mainmenu");		
			}
		}
	}
	
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// Back always returns to the main menu with time running again; status 0 keeps the
			// mission dialog from freezing it before the menu loads.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				print("Back clicked");
				Time.timeScale = 1;
				ChangeGameStatus(0);
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");					
				Application.LoadLevel("Mainmenu");
				return;
			}    
		}
	}
}
