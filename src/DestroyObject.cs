/*
 * Optionally destroys its own game object after a delay, plays an attached audio source when sound
 * is on, and can destroy itself at once.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
	public bool auto;
	public float destroyAfter=0.5f;
	
	void  Start ()
	{
		if(auto){
			GameObject.Destroy(gameObject,destroyAfter);
		}		
		if (GetComponent<AudioSource>() && SettingsGame.GetSoundOn()==1)
		{
			GetComponent<AudioSource>().Play();
		}
	}

	void  Update (){	}
	
	void DestroyNow()
	{
		GameObject.Destroy(gameObject);
	}
}
