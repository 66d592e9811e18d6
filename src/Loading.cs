using UnityEngine;

public class Loading : MonoBehaviour
{
	//The level to play is already set in SettingsGame, so the game scene is opened as it is
	void Start()
	{
		Application.LoadLevel("Game");
	}
}
