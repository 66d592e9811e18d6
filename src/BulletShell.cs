/*
 * Spins a spent shell until it hits terrain, then may play its landing sound.
 */
using UnityEngine;

public class BulletShell : MonoBehaviour {

	private int soundCounter;
	private bool rotateObject = true;
	// Use this for initialization
	void Start () {
		if(SettingsGame.GetSoundOn() == 0)
			GetComponent<AudioSource>().Stop();
	}
	
	// Update is called once per frame
	void Update () {
		if(rotateObject){
			transform.Rotate (Vector3.forward * Time.deltaTime * 360 * 2);
		}
	}

	void OnCollisionEnter (Collision collider){
		if(collider.gameObject.tag == "Terrain") {
			rotateObject = false;
			// Random.Range(0, 2) on ints returns 0 or 1, so the sound plays at most once, and only
			// on a roll of 1.
			if(SettingsGame.GetSoundOn() == 1 && soundCounter < Random.Range(0, 2)){
				GetComponent<AudioSource>().Play();
				soundCounter += 1;
			}
		}
	}
}
