// Stand-in written for this project: NGUI's UISlider, as the app's scripts use it (sliderValue, 0 to 1).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
