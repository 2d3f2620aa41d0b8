/*
 * Closes the rate panel for good: it saves "showRatePanel" as 0 and destroys the button's parent,
 * after syncing the click sound volume.
 */
using UnityEngine;

public class DontShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	void OnClick () {
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
		PlayerPrefs.SetInt("showRatePanel",0);
		Destroy(this.gameObject.transform.parent.gameObject);
	}
}
