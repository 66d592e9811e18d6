/*
 * Each physics step reads the base layer's current state and clears flags once their states are
 * playing: Jump in the Jump state, Shoot in Shoot or ShootSit. PlayerDeath loads the GameOver
 * scene.
 */
using UnityEngine;

public class AnimationReuse : MonoBehaviour {

	private Animator anim;
	private AnimatorStateInfo currentBaseState;
	/// <summary>
	/// These hashes are compared with nameHash, so they must match the layer and state paths in the
	/// controller exactly.
	/// </summary>
	int jumpState = Animator.StringToHash("Base Layer.Jump");
	int shootState = Animator.StringToHash("Base Layer.Shoot");
	int shootSitState = Animator.StringToHash("Base Layer.ShootSit");
	
	void Start () {
		anim = GetComponent<Animator>();
		if(anim == null){
			print ("AnimationReuse-Animator is Null, assign again: ");
			anim = GetComponent<Animator>();
		}
	}
	
	void Update () {
	}

	void FixedUpdate () {
		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
		if(currentBaseState.nameHash == jumpState){	
			anim.SetBool("Jump", false);
		}
		if(currentBaseState.nameHash == shootState || currentBaseState.nameHash == shootSitState){	
			anim.SetBool("Shoot", false);
		}
	}

	void PlayerDeath(){
		// ChangeScene runs 2 seconds after death.
		Invoke("ChangeScene", 2f);
	}

	void ChangeScene(){
		Application.LoadLevel("GameOver");
	}
}
