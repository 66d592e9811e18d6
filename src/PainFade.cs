/*
 * Fades a texture out and then destroys this object; FadeIn prepares painFadeObj and starts the
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class PainFade : MonoBehaviour {

	[HideInInspector]
	public GameObject painFadeObj;
	public Texture2D fadeTexture;

	public void FadeIn(Color color, float fadeLength){
			
		painFadeObj.layer = 14; //GUI Layer
		painFadeObj.AddComponent<GUITexture>();
		painFadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000f);
		painFadeObj.GetComponent<GUITexture>().texture = fadeTexture;

		StartCoroutine(DoFade(fadeLength, true));
	}

	IEnumerator DoFade (float fadeLength, bool destroyTexture){

		Vector4 tempColorVec = GetComponent<GUITexture>().color;
		tempColorVec.w = 0f;
		GetComponent<GUITexture>().color = tempColorVec;

		float time = 0f;

		while(time < fadeLength){
			time += Time.deltaTime;
			// InverseLerp(fadeLength, 0, time) gives 1 at time 0 and 0 at fadeLength; for example,
			// length 2 and time 0.5 give 0.75.
			tempColorVec.w = Mathf.InverseLerp(fadeLength, 0, time);
			GetComponent<GUITexture>().color = tempColorVec;
			yield return 0;
		}
		Destroy (gameObject);
	}
}
