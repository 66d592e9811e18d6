/*
 * Shows level selection as pages of six numbered buttons, each locked or unlocked against the
 * stored unlocked level. Start computes the page count, builds three animated GUI areas (left
 * arrow, right arrow, level grid) and hides the left arrow because paging starts on page 1. The
 * arrows change currentPage and replay the grid animation. Choosing an unlocked level stores it,
 * resets the status and loads the Loading scene 1.3 seconds later, while back goes to the main
 * menu the same way.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	int totalPages;
	int currentPage;
	int levelsUnlocked;
	/// <summary>
	/// Horizontal and vertical steps between grid buttons, derived from the grid width in Start.
	/// </summary>
	int incX, incY;
	
	public GUIStyle wMenu;
	public GUIStyle btnBack;
	public GUIStyle btnLArrow;
	public GUIStyle btnRArrow;
	public GUIStyle levelSelect;
	public GUIStyle levelSelectLocked;	
	
	private GUIArea lArrow;
	private GUIArea rArrow;
	private GUIArea levelsSection;
	
	int selectedTransition = 0;
	/// <summary>
	/// Scene choice kept for the delayed ChangeScene: 0 loads the main menu, 1 loads Loading.
	/// </summary>
	int num;
	float transitionSpeed = 0.25f;	
	
	/// <summary>
	/// Six levels to a page for the total-1 playable levels, the last page part-filled if need be.
	/// For example, a total of 13 gives (13+4)/6 = 2 pages and a total of 14 gives 3.
	/// </summary>
	void Start () {
		totalPages = (GameConstants.GetTotalGameLevels() + 4)/6;
		currentPage = 1;
		levelsUnlocked = SettingsGame.GetGameLevelUnlocked();
		
		wMenu.fontSize = Screen.width / 10;		
		btnBack.fontSize = Screen.width / 18;
		levelSelect.fontSize = Screen.width / 8;
		levelSelectLocked.fontSize = Screen.width / 10;
		SettingsGame.SetGameStatus(0);
		
		lArrow = new GUIArea(LArrowFunction,new Vector2(0.25f, 1), "left");
		rArrow = new GUIArea(RArrowFunction,new Vector2(0.25f, 1), "right");
		levelsSection = new GUIArea(LevelsSectionFunction,new Rect(Screen.width/7, Screen.height / 4f, (Screen.width / 1.2f), (Screen.height / 1.5f)));
		
		levelsSection.enterSpinScale(0.5f);
		// Starts the left arrow out of view, since page 1 has nothing before it.
		lArrow.exitLeft(transitionSpeed*2);
		rArrow.enterRight(transitionSpeed*2);
		
		incX = (int)(levelsSection.myRect.width / 3.1f);
		// Both steps come from the width, so rows are spaced by width rather than height. For
		// example, a width of 840 gives incX 270 and incY 200.
		incY = (int)(levelsSection.myRect.width / 4.2f);			
	}
	
	void OnGUI() {
		GUI.Label (new Rect (Screen.width / 3.5f, Screen.height / 20, Screen.width / 2, Screen.height / 6), "Select Level", wMenu);		
		if (GUI.Button (new Rect (Screen.width / 86, Screen.height / 17, Screen.width / 9, Screen.width / 9), "", btnBack))
		{
			MenuChangeSceneButtonClicked(0);
		}
		
		lArrow.displayGUI();
		rArrow.displayGUI();
		levelsSection.displayGUI();
	}
	
	/// <summary>
	/// 1 pages back and 2 pages forward. Leaving an end page shows its arrow again, and reaching
	/// page 1 or totalPages hides the arrow that points past it.
	/// </summary>
	void ArrowClicked(int num){
		GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
		levelsSection.exitSpinScale(0.5f);
		
		switch(num){
			case 1: currentPage--; 
						if(currentPage==totalPages-1) rArrow.enterRight(transitionSpeed*2);
						if(currentPage==1) lArrow.exitLeft(transitionSpeed*2);
						break;
			case 2: currentPage++; 
						if(currentPage==2) lArrow.enterLeft(transitionSpeed*2);
						if(currentPage==totalPages) rArrow.exitRight(transitionSpeed*2);
						break;
			default: break;
		}
		levelsSection.enterSpinScale(0.5f);
	}
	
	void LArrowFunction () {
		GUILayout.BeginVertical("",wMenu);
		GUILayout.FlexibleSpace();
		if (GUI.Button (new Rect(lArrow.myRect.width/6, lArrow.myRect.height / 2.3f, lArrow.myRect.width/3, lArrow.myRect.width/3), "", btnLArrow)){ ArrowClicked(1);}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
	
	void RArrowFunction () {
		GUILayout.BeginVertical("",wMenu);
		GUILayout.FlexibleSpace();
		if (GUI.Button (new Rect(rArrow.myRect.width/2, rArrow.myRect.height / 2.3f, rArrow.myRect.width/3, rArrow.myRect.width/3), "", btnRArrow)){ ArrowClicked(2);}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
	
	void LevelsSectionFunction () {
		GUILayout.BeginVertical("",wMenu);
		GUILayout.FlexibleSpace();
		// Page p covers levels 6p-5 to 6p. For example, page 2 draws levels 7 to 12.
		for(int i=6*currentPage-5;i<=6*currentPage;i++){
			// The first three levels of a page go on the top row and the last three one incY
			// lower. (i-1)%3 picks the column, so level 8 lands in the middle column of the top
			// row.
			if(i<=6*currentPage-3){
				// Levels up to the unlocked one show their number and can be started. Later ones
				// draw a locked button that only logs the click.
				if(i<=levelsUnlocked){
					if (GUI.Button (new Rect(levelsSection.myRect.width / 50.5f + incX * ((i - 1) % 3), levelsSection.myRect.height / 16.4f, levelsSection.myRect.width / 5.5f, levelsSection.myRect.width / 5.5f), i.ToString(), levelSelect)){						
						print ("Unlocked Level clicked: " + i); 
						SettingsGame.SetGameLevel(i);
						MenuChangeSceneButtonClicked(1);
					}
				}
				else{
					if (GUI.Button (new Rect(levelsSection.myRect.width / 50.5f + incX * ((i - 1) % 3), levelsSection.myRect.height / 16.4f, levelsSection.myRect.width / 5.5f, levelsSection.myRect.width / 5.5f), "", levelSelectLocked)){
						print ("Locked Level clicked: " + i);
					}
				}
			}
			else{
				if(i<=levelsUnlocked){
					if (GUI.Button (new Rect(levelsSection.myRect.width / 50.5f + incX * ((i - 1) % 3), levelsSection.myRect.height / 16.4f + incY, levelsSection.myRect.width / 5.5f, levelsSection.myRect.width / 5.5f), i.ToString(), levelSelect)){						
						print ("Unlocked Level clicked: " + i);
						SettingsGame.SetGameLevel(i);
						MenuChangeSceneButtonClicked(1);
					}
				}
				else{
					if (GUI.Button (new Rect(levelsSection.myRect.width / 50.5f + incX * ((i - 1) % 3), levelsSection.myRect.height / 16.4f + incY, levelsSection.myRect.width / 5.5f, levelsSection.myRect.width / 5.5f), "", levelSelectLocked)){
						print ("Locked Level clicked: " + i);
					}
				}
			}
			GUILayout.FlexibleSpace();  
		}
		GUILayout.EndVertical();
	}
	
	void MenuChangeSceneButtonClicked(int scene){
		levelsSection.exitSpinScale(0.5f);		
		lArrow.exitLeft(transitionSpeed*2);
		rArrow.exitRight(transitionSpeed*2);
				
		GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
		GameObject.Find("FadeInOut").SendMessage("FadeOut");
		
		switch(scene){
			case 0: num = scene; Invoke("ChangeScene",1.3f); break;
			// Starting a level resets the status again before the delay, so the next scene begins
			// from 0.
			case 1: SettingsGame.SetGameStatus(0); num = scene; Invoke("ChangeScene",1.3f); break;
		}
	}
	
	void ChangeScene(){
		switch(num){
			case 0: Application.LoadLevel("Mainmenu"); break;
			case 1: Application.LoadLevel("Loading"); break;
		}
	}
	
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				// The Android back key acts like the back button.
				MenuChangeSceneButtonClicked(0);
				return;
			}    
		}
	}
}
