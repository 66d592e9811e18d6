/*
 * Manages the player's guns and per-gun shot effects, all indexed by activeGun. MakeGunActive
 * cycles to the next gun and sets the crosshair, field of view and shared AudioSource clip.
 * GunFiredShowEffects plays the sound and triggers every effect of the active gun. The effect
 * arrays must be as long as guns, and guns needs at least five entries because the start index is
 * 4.
 */
using UnityEngine;

public class GunCollection : MonoBehaviour {

	public GameObject[] guns;
	public GameObject[] gunCrossHair;
	private GameObject currentCrossHair;
	public GameObject[] muzzleLight;
	public GameObject[] muzzleFlash;
	public GameObject[] gunSmoke;
	public GameObject[] bulletTrace;
	public GameObject[] bulletDebris;
	public GameObject bulletShell;

	/// <summary>
	/// Start shows this gun but leaves the AudioSource clip unchanged until MakeGunActive runs.
	/// </summary>
	private int activeGun = 4;
	private bool playShootSound = true;

	public int ActiveGun {
		get { return activeGun; }
	}

	// Use this for initialization
	void Start () {
		guns[activeGun].SetActive(true);
		playShootSound = SettingsGame.GetSoundOn() == 1 ?  true : false;
		if(!playShootSound)
			GetComponent<AudioSource>().Stop();
	}
	
	public void MakeGunActive () {
		guns[activeGun].SetActive(false);
		activeGun += 1;
		if(activeGun >= guns.Length) activeGun = 0;
		// The last gun in the list gets crosshair 1 and all others get crosshair 0; for example,
		// with 6 guns, index 5 uses crosshair 1.
		if(activeGun < guns.Length-1) ActiveCrossHair(0);
		else ActiveCrossHair(1);
		GetComponent<AudioSource>().clip = guns[activeGun].GetComponent<Gun>().shootSound;
		guns[activeGun].SetActive(true);
	}

	/// <summary>
	/// num must be 0 to 2 because it also indexes gunCrossHair; only 2 zooms to 40.
	/// </summary>
	public GameObject ActiveCrossHair(int num){
		switch(num){
		case 1: 
				gunCrossHair[0].SetActive(false);
				gunCrossHair[1].SetActive(true);
				gunCrossHair[2].SetActive(false);
				Camera.main.fieldOfView = 60;
				break;
				
			case 2:
				gunCrossHair[0].SetActive(false);
				gunCrossHair[1].SetActive(false);
				gunCrossHair[2].SetActive(true);
				Camera.main.fieldOfView = 40;
				break;
				
			default:
				gunCrossHair[0].SetActive(true);
				gunCrossHair[1].SetActive(false);
				gunCrossHair[2].SetActive(false);
				Camera.main.fieldOfView = 60;
				break;
		}
		currentCrossHair = gunCrossHair[num];
		return currentCrossHair;
	}

	public GameObject ActiveGunObject () {
		return guns[activeGun];
	}

	public void PlayAnim () {
		guns[activeGun].GetComponent<Animation>().Play();
	}

	public void GunFiredShowEffects() {
		if(playShootSound)
			GetComponent<AudioSource>().Play();
		muzzleLight[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		muzzleFlash[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		gunSmoke[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		bulletTrace[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();
		bulletDebris[activeGun].GetComponent<GunShotEffect>().ShowGunShotEffect();

		// Gun 0 ejects no shell; the others spawn one at a third of its scale and push it upward.
		if(activeGun == 0) {}
		else {
			GameObject obj = Instantiate(bulletShell, bulletDebris[activeGun].transform.position, Quaternion.identity) as GameObject;
			obj.transform.localScale = new Vector3(obj.transform.localScale.x/3, obj.transform.localScale.y/3, obj.transform.localScale.z/3);
			obj.GetComponent<Rigidbody>().AddForce(Vector3.up*60);
		}
	}
}
