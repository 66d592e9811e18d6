/*
 * Shows one shot effect: a particle burst, or a light flash when isLight is set. The flash turns
 * the light on and re-invokes itself after 0.2 s to turn it off, toggling showLight each call.
 */
using UnityEngine;

public class GunShotEffect : MonoBehaviour {

	private ParticleEmitter pe;
	private Light lt;
	public bool isLight = false;
	private bool showLight = true;

	void OnEnable () {
		if(isLight)
			lt = GetComponent<Light>();
		else
			pe = GetComponent<ParticleEmitter>();
	}

	void Update () {
	
	}

	public void ShowGunShotEffect () {
		if(isLight)
			ShowLight();
		else
			EmitParticlesOnCall();
	}

	private void EmitParticlesOnCall () {
		// Retries the lookup when the emitter was not found in OnEnable.
		if(pe == null){
			print ("ParticleEmitter is Null, assign again: " +  gameObject.name);
			pe = GetComponent<ParticleEmitter>();
			if(pe != null) pe.Emit();
		} else
			pe.Emit();
	}

	private void ShowLight () {
		if(showLight){
			lt.enabled = true;
			showLight = false;
			CancelInvoke("ShowLight");
			Invoke("ShowLight", .2f);
		} else {
			lt.enabled = false;
			showLight = true;
			CancelInvoke("ShowLight");
		}
	}
}
