/*
 * Forwards a stand-after-reload call to the assigned player's ActivityPlayer component.
 */
using UnityEngine;

public class StandUpReload : MonoBehaviour
{
	public GameObject player;
	void Start (){	}
	void Update (){	}
	
	public void PlayerStandAfterReload(){
		player.GetComponent<ActivityPlayer>().PlayerStandAfterReload();
	}
}
