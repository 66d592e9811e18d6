/*
 * Starts a slider at 0.01, clamps each change to the 0..1 range and logs the result.
 */
using UnityEngine;

public class SliderBarMinMax : MonoBehaviour {
	
	private UISlider _slider;
	 
	void Start () {
		_slider = gameObject.GetComponent<UISlider>();
		_slider.sliderValue= 0.01f;
		_slider.onValueChange+=OnValueChange;
	}
	
	void OnValueChange(float val)
	{
		if(val <0){
			_slider.sliderValue = 0;
		}
		else if(val >1){
			_slider.sliderValue = 1;
		}
		else _slider.sliderValue = val;
		
		print("Slider value: "+_slider.sliderValue);
	}
 
	void Update () {

	}
}
