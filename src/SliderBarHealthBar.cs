/*
 * Drives a health bar slider that starts full but hidden and clamps its value to 0..1. Its first
 * two children are shown only while the value is above 0 and at most 1.
 */
using UnityEngine;

public class SliderBarHealthBar : MonoBehaviour {
	
	private UISlider _slider;
 
	void Start () 
	{
		_slider = gameObject.GetComponent<UISlider>();
		_slider.sliderValue= 1.0f;
		_slider.onValueChange+=OnValueChange;
		ShowHealthBars(false);
	}
	void OnValueChange(float val)
	{
		if(val <=0f){
			_slider.sliderValue = 0f;
			ShowHealthBars(false);
		}
		else if(val >1f){
			_slider.sliderValue = 1f;
			ShowHealthBars(false);
		}
		else{
			_slider.sliderValue = val; 
			ShowHealthBars(true);
		}
	}
	public void ChangeValue (int val){
		// Takes a percentage; 100 or more is ignored.
		if(val<100){
			_slider.sliderValue = val/100f;	
		}
	}
	private void ShowHealthBars(bool flag)
	{
		transform.GetChild(0).gameObject.SetActive(flag);
		transform.GetChild(1).gameObject.SetActive(flag);
	}
}
