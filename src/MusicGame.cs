using UnityEngine;

public class MusicGame : MonoBehaviour
{
	//Tracks are counted from 1: 1 for the menus, 3 for the game
	public AudioClip[] tracks;
	
	public void PlayMusic(int track)
	{
		GetComponent<AudioSource>().clip = tracks[track - 1];
		GetComponent<AudioSource>().loop = true;
		ToggleMusic(SettingsGame.GetMusicOn() == 1);
	}
	
	public void ToggleMusic(bool on)
	{
		if(on)
		{
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
	}
}
