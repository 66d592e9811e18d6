/*
 * Plays the button click, hit and success-hit sounds through the object's one AudioSource, setting
 * its clip each time, so a new sound cuts off the last, and only while the saved sound setting is
 * 1.
 */
using UnityEngine;

public class SoundsGame : MonoBehaviour
{
	public AudioClip buttonClickSound;
	public AudioClip hitSound;
	public AudioClip successHitSound;
	
	public void PlayButtonClickSound()
	{
		PlaySound(buttonClickSound);
	}
	
	public void HitMsg()
	{
		PlaySound(hitSound);
	}
	
	public void SuccessHitMsg()
	{
		PlaySound(successHitSound);
	}
	
	//Sounds stay silent while they are switched off
	void PlaySound(AudioClip clip)
	{
		if(SettingsGame.GetSoundOn() == 1)
		{
			GetComponent<AudioSource>().clip = clip;
			GetComponent<AudioSource>().Play();
		}
	}
}
