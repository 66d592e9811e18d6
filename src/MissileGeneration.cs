/*
 * From level 5 on, launches missiles from a row of spawn points one at a time. A shared warning
 * flag in SettingsGame gates each launch. When the flag is clear, it is set and a missile spawns
 * at the next point with its targets and warnings, and the next try comes 25 to 40 s later;
 * otherwise the retry comes after 15 s.
 */
using UnityEngine;

public class MissileGeneration : MonoBehaviour {

	private int missilesCounter = 0;
	public GameObject[] missiles;
	public GameObject missileToLaunch;
	public GameObject missileInitialTarget;
	public GameObject playerTarget;
	public GameObject[] missileWarnings;
	// Use this for initialization
	void Start () {
		if(SettingsGame.GetGameLevel() < 5){
			transform.root.gameObject.SetActive(false); //- false to save performance
			return;
		}
		Invoke("ShootMissile", 10f);
	}

	void ShootMissile () {
		if(SettingsGame.GetMGWarningOn() == 0){
			SettingsGame.SetMGWarningOn(1);
			missileWarnings[0].SetActive(true);
			GameObject missile = Instantiate(missileToLaunch, missiles[missilesCounter].transform.position, missiles[missilesCounter].transform.rotation) as GameObject;
			missile.GetComponent<MissileEffect>().SetInitialTarget(missileInitialTarget.transform.position);
			missile.GetComponent<MissileEffect>().SetPlayerTarget(playerTarget.transform.position);
			missile.GetComponent<MissileEffect>().SetWarnings(missileWarnings);
			missiles[missilesCounter].SetActive(false); //- false to save performance
			missilesCounter += 1;
			// Once the last point is used, all points come back 6 seconds later.
			if(missilesCounter >= missiles.Length) {
				missilesCounter = 0;
				Invoke("EnableAllMissiles", 6f);
			}
			Invoke("ShootMissile", Random.Range(25f, 40f));
		} else {
			Invoke("ShootMissile", 15f);
		}
	}

	private void EnableAllMissiles () {
		foreach(GameObject go in missiles){
			go.SetActive(true); //- enable the disabled object
		}
	}
}
