/*
 * Shows the saved "RValue" (default 0.5) and saves slider changes. The text is cut to three
 * characters, so "0.75" becomes "0.7", or to one character when shorter, as with "1".
 */
using UnityEngine;

public class RSensitivityValue : MonoBehaviour {
	void Start () {
		string savedValue=PlayerPrefs.GetFloat("RValue",0.5f)+"";
		this.gameObject.GetComponent<UILabel>().text=savedValue.Substring(0,savedValue.Length>=3?3:1);
	}

	public void OnSliderChange(float value){
		PlayerPrefs.SetFloat("RValue", value);
		this.gameObject.GetComponent<UILabel>().text=(value+"").Substring(0,(value+"").Length>=3?3:1);
	}
}
