// Stand-in for the slider of a GUI asset package (not its code): a value that tells its listeners
// whenever it is set to a different one.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float value);
	public OnValueChange onValueChange;
	float current;

	public float sliderValue
	{
		get { return current; }
		set
		{
			if (value == current) return;
			current = value;
			if (onValueChange != null) onValueChange(value);
		}
	}
}
