/*
 * The enemy's gun set: it cycles through guns and aims the active one at a target before firing.
 * It then plays that gun's sound and shot effects. The clip comes from shootSound by gun index, so
 * shootSound and every effect array must cover all of guns, which needs at least five entries for
 * the start index 4.
 */
using UnityEngine;

public class GunCollectionEnemy : MonoBehaviour {

	
	public GameObject[] guns;
	public GameObject[] muzzleLight;
	public GameObject[] muzzleFlash;
	public GameObject[] gunSmoke;
	public GameObject[] bulletTrace;
	public GameObject[] bulletDebris;
	public GameObject bulletShell;
	public AudioClip[] shootSound;

	private int activeGun = 4;
	private int bulletDamage;
	private bool playShootSound = true;
	public int BulletDamage {
		get { return bulletDamage; }
	}
	// Use this for initialization
	void Start () {
		guns[activeGun].SetActive(true);
		// Every case assigns 2, and the assignment after the switch replaces it, so BulletDamage
		// is always 1.
		switch(activeGun){
		case 0: bulletDamage = 2;
			break;
		case 1: bulletDamage = 2;
			break;
		case 2: bulletDamage = 2;
			break;
		case 3: bulletDamage = 2;
			break;
		case 4: bulletDamage = 2;
			break;
		case 5: bulletDamage = 2;
			break;
		default: bulletDamage = 2;
			break;
		}
		bulletDamage = 1;
		playShootSound = SettingsGame.GetSoundOn() == 1 ?  true : false;
		// With sound off the clip is not set here, and GunFiredShowEffects skips Play.
		if(!playShootSound) GetComponent<AudioSource>().Stop();
		else
			GetComponent<AudioSource>().clip = shootSound[activeGun];
	}
	
	public void MakeGunActive () {
		guns[activeGun].SetActive(false);
		activeGun += 1;
		if(activeGun >= guns.Length) activeGun = 0;
		GetComponent<AudioSource>().clip = shootSound[activeGun];
		guns[activeGun].SetActive(true);
	}
	
	public GameObject ActiveGunObject () {
		return guns[activeGun];
	}

	public void ChangeGunDirection (Transform t) {
		guns[activeGun].transform.LookAt(t);
	}

	public void GunFiredShowEffects(Transform t) {
		ChangeGunDirection(t);
		if(playShootSound)
			GetComponent<AudioSource>().Play();
		muzzleLight[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		muzzleFlash[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		gunSmoke[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		bulletTrace[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		bulletDebris[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		
		if(activeGun == 0) {}
		else {
			GameObject obj = Instantiate(bulletShell, bulletDebris[activeGun].transform.position, Quaternion.identity) as GameObject;
			// Enemy shells play at 0.3 volume, then shrink to a third of their scale and get the
			// same upward push as the player's.
			obj.GetComponent<AudioSource>().volume = 0.3f;
			obj.transform.localScale = new Vector3(obj.transform.localScale.x/3, obj.transform.localScale.y/3, obj.transform.localScale.z/3);
			obj.GetComponent<Rigidbody>().AddForce(Vector3.up*60);
		}
	}
}
