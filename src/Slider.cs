/*
 * Restores a slider's saved value in Awake, choosing the preference key by object name. Any name
 * except LSlider or RSlide reads the volume, defaulting to 1.
 */
using UnityEngine;

public class Slider : MonoBehaviour
{
	void Awake()
	{
        if (gameObject.name == "LSlider")
            gameObject.GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("LValue", 0.5f);
        else if (gameObject.name == "RSlide")
            gameObject.GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("RValue", 0.5f);
        else 
            gameObject.GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("Volum", 1f);
	}
}
