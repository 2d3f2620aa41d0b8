/*
 * Shows the saved "total1" score, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class ScoreMap1 : MonoBehaviour {
	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("total1",0)+"";
	}
}
