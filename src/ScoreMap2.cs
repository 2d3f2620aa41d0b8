/*
 * Shows the saved "total2" score, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class ScoreMap2 : MonoBehaviour {
	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("total2",0)+"";
	}
}
