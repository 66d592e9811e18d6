/*
 * Shows an interstitial ad on start and draws a single back button that plays the click sound,
 * fades out and returns to the main menu.
 */
using UnityEngine;

public class Information : MonoBehaviour
{
	public GUIStyle btnBack;
	
	void Start () {
		GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
	}
	
	void Update () {
	}
	
	void OnGUI() {		
		if (GUI.Button (new Rect (Screen.width / 10, Screen.height / 10, Screen.width / 12, Screen.width / 12), "", btnBack))
		{
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");		
			GameObject.Find("FadeInOut").SendMessage("FadeOut");
			Application.LoadLevel("Mainmenu");
		}
	}
}
