using UnityEngine;

public class FadeInOut : MonoBehaviour
{
	public Texture2D fadeTexture;
	//The callers wait 1.3 s for the fade before they change the scene
	public float fadeLength = 1.3f;
	float alpha = 0;
	bool fading = false;
	
	public void FadeOut()
	{
		alpha = 0;
		fading = true;
	}
	
	void Update()
	{
		if(fading)
		{
			alpha = Mathf.Clamp01(alpha + Time.deltaTime / fadeLength);
		}
	}
	
	void OnGUI()
	{
		if(alpha > 0)
		{
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			GUI.color = Color.white;
		}
	}
}
