/*
 * Works in two roles set by isModel. As the thrown model it spins until it lands, then after
 * destroyModel seconds spawns the explosion prefab and hands it the sound clip. As the explosion
 * it plays or stops its audio, damages the first player that stays in its trigger, and removes
 * itself after destroyExplosion seconds.
 */
using UnityEngine;

public class GrenadeEffect : MonoBehaviour {

	public bool isModel = false;
	public GameObject grenadeExplosion;
	public AudioClip onGrenadeExplode;
	public float destroyModel = 9.5f;
	public float destroyExplosion = 4.0f; //-- wait for the sound clip to end
	private bool rotateObject = true;
	private bool decreaseHealthOnce = true;
	private bool isGrenade = true;  //-- False in case of rocket panel attack

	public bool IsGrenade {
		set { isGrenade = value; }
	}
	// Use this for initialization
	void Start () {
		if(isModel){
			Invoke("DestroyNow", destroyModel);
		}else {
			if(SettingsGame.GetSoundOn() == 0)
				GetComponent<AudioSource>().Stop();
			else
				GetComponent<AudioSource>().Play();

			Invoke("DestroyNow", destroyExplosion);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(rotateObject && isModel){
			transform.Rotate (Vector3.forward * Time.deltaTime * 360 * 2);
		}
	}

	private void DestroyNow(){
		if(isModel){
			GameObject obj = Instantiate(grenadeExplosion, transform.position, Quaternion.identity) as GameObject;
			obj.GetComponent<GrenadeEffect>().onGrenadeExplode = onGrenadeExplode;
		}

		Destroy(gameObject);
	}

	void OnCollisionEnter (Collision collider){
		if(collider.gameObject.tag == "Terrain") {
			rotateObject = false;
		}
	}


	void OnTriggerStay (Collider other) {
		// decreaseHealthOnce limits damage to one hit per explosion: -1 for a grenade, or -2 when
		// IsGrenade was set false.
		if(!isModel && decreaseHealthOnce && other.gameObject.tag == "Player"){
			decreaseHealthOnce = false;
			if(isGrenade)
				other.gameObject.GetComponent<ActivityPlayer>().DecreaseHealth(-1);
			else
				other.gameObject.GetComponent<ActivityPlayer>().DecreaseHealth(-2);
		}
	}
}
