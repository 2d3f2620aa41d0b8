/*
 * Closes the button's parent panel without saving anything, after applying the shared volume to
 * the button's click sound.
 */
using UnityEngine;

public class Later : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	void OnClick () {
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
		Destroy(this.gameObject.transform.parent.gameObject);
	}
}
