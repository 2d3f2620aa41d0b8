/*
 * Restores defaults on click. It saves "LValue" and "RValue" as 0.5 and "Volum" as 1, then sets
 * the three sliders and their labels to the same values. The labels are written directly, so they
 * match without reading the saved values back.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
	public UISlider volumeSlider;
	public UISlider lSlider;
	public UISlider rSlider;
	public UILabel volumeValue;
	public UILabel lValue;
	public UILabel rValue;

	private void SetVolumn(float v){
		this.gameObject.GetComponent<UIButtonSound>().volume=v;
		Debug.Log("gdgd");
	}

	void OnClick () {
		PlayerPrefs.SetFloat("LValue", 0.5f);
		PlayerPrefs.SetFloat("RValue", 0.5f);
		PlayerPrefs.SetFloat("Volum", 1);
		volumeSlider.sliderValue=1;
		lSlider.sliderValue=0.5f;
		rSlider.sliderValue=0.5f;
		volumeValue.text="1";
		lValue.text="0.5";
		rValue.text="0.5";
	}
}
