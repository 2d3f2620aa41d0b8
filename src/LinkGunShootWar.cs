/*
 * Opens a fixed store page with Application.OpenURL when clicked. The click sound uses
 * MyDefine.volumn.
 */
using UnityEngine;

public class LinkGunShootWar : MonoBehaviour {
	private int id;

	void Start () {
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}

	void OnClick () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.gunshootwar");
	}
}
