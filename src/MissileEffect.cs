/*
 * Flies a launched missile in stages counted in followingPlayer. Timed calls after launch add
 * smoke and a trail, swap the warnings and enter stage 1, a flight to the initial target. Stage 2
 * homes on the player point at double speed, and within 1 unit gravity takes over. Hitting terrain
 * spawns a non-grenade explosion, hides the warning, clears the shared warning flag and destroys
 * the missile.
 */
using UnityEngine;

public class MissileEffect : MonoBehaviour {
	public AudioClip onLaunch;
	public AudioClip onExplode;
	public GameObject grenadeExplosion;
	public GameObject[] launchEffects;
	public GameObject[] launchWarnings;
	private Vector3 initialTarget;
	private Vector3 playerTarget;
	public float movingSpeed = 3f;
	private int followingPlayer = 0;
	private float thisDistance;

	public void SetInitialTarget (Vector3 v) {
		initialTarget = v;
	}

	public void SetPlayerTarget (Vector3 v) {
		playerTarget = v;
		// The aim point is the given position shifted 0.5 to 0.8 units in x and z and lowered by a
		// fixed amount.
		v.x += Random.Range(0.5f, 0.8f);
		v.z += Random.Range(0.5f, 0.8f);
		v.y -= 1.478607f;
		playerTarget = v;
	}

	public void SetWarnings(GameObject[] go){
		launchWarnings = go;
	}

	void Start () {
		if(SettingsGame.GetSoundOn() == 0)
			GetComponent<AudioSource>().Stop();
		else {
			GetComponent<AudioSource>().clip = onLaunch;
			GetComponent<AudioSource>().Play();
		}
		launchEffects[0].GetComponent<GunShotEffect>().ShowGunShotEffect();
		Invoke("LaunchSmoke", 1.2f);
	}
	
	void Update () {
		if(followingPlayer == 1){
			thisDistance = Vector3.Distance(transform.position ,initialTarget);
			// The stage changes on a frame with no movement, so stage 2 starts on the next frame
			// at twice the speed, e.g. 3 becomes 6.
			if(thisDistance < 0.1f){
				followingPlayer += 1;
				movingSpeed *= 2;
				return;
			}
			float step = movingSpeed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, initialTarget, step);

		}else if(followingPlayer == 2){
			transform.LookAt(playerTarget);
			thisDistance = Vector3.Distance(transform.position ,playerTarget);
			if(thisDistance < 1f){
				followingPlayer += 1;
				GetComponent<Rigidbody>().useGravity = true;
				return;
			}
			float step = movingSpeed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, playerTarget, step);
		}
	}

	void OnCollisionEnter (Collision collider){
		if(collider.gameObject.tag == "Terrain") {
			GameObject obj = Instantiate(grenadeExplosion, transform.position, Quaternion.identity) as GameObject;
			obj.GetComponent<GrenadeEffect>().IsGrenade = false;
			obj.GetComponent<GrenadeEffect>().onGrenadeExplode = onExplode;
			launchWarnings[1].SetActive(false);
			SettingsGame.SetMGWarningOn(0);
			Destroy(gameObject);
		}
	}


	private void LaunchSmoke(){
		launchEffects[1].GetComponent<GunShotEffect>().ShowGunShotEffect();
		Invoke("AfterLaunchTrail", .6f);
	}

	private void AfterLaunchTrail(){
		launchEffects[2].GetComponent<GunShotEffect>().ShowGunShotEffect();
		launchWarnings[0].SetActive(false);
		launchWarnings[1].SetActive(true);
		followingPlayer += 1;
	}
}
