/*
 * Timed message label. Show enables the label with new text and restarts the timer, and Update
 * hides it once more than showTime (1 second) has passed. Calling Show again before then extends
 * the display.
 */
using UnityEngine;

public class Notice : MonoBehaviour {
	private float t;
	private bool isShow;
	private float showTime = 1;

	void Start () {
	}
	
	public void Show(string s){
		this.gameObject.GetComponent<UILabel>().enabled=true;
		this.gameObject.GetComponent<UILabel>().text = s;
		isShow=true;
		t=0;
	}
	void Update () {
		if(isShow){
			t=t+Time.deltaTime;
			if(t>showTime){
				this.gameObject.GetComponent<UILabel>().enabled=false;
				isShow=false;
			}
		}
	}
}
