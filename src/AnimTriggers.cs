/*
 * Turns trigger volumes, matched by object name, into animator flags. A "Jump" volume sets the
 * jump flag. A "Sit" volume sets sitting and slows the nav agent, and also tells the camera when
 * this object is named "Player".
 */
using UnityEngine;

public class AnimTriggers : MonoBehaviour {

	public Animator anim;
	NavMeshAgent agent;
	public GameObject siitingCam;

	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		if(agent == null){
			print ("PlayerSoldier NavMeshAgent is Null, assign again: ");
			agent = GetComponent<NavMeshAgent>();
		}
	}

	void OnTriggerEnter (Collider col){
		if(col.gameObject.name == "Jump") {
			// This class only ever sets Jump; nothing here clears it.
			anim.SetBool("Jump", true);
		}
		if(col.gameObject.name == "Sit") {
			if(name == "Player"){
				siitingCam.GetComponent<ThirdPersonCamera>().IsSitting = true;
			}
			anim.SetBool("Sitting", true);
			// Speed drops to 2 inside a Sit volume and OnTriggerExit restores 5, so the two values
			// stay paired.
			agent.speed = 2;
		}
	}

	void OnTriggerExit (Collider col){
		if(col.gameObject.name == "Sit") {
			if(name == "Player"){
				siitingCam.GetComponent<ThirdPersonCamera>().IsSitting = false;
			}
			anim.SetBool("Sitting", false);
			agent.speed = 5;
		}
	}
}
