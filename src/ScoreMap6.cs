/*
 * Shows the saved "scoreMapSix" score, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class ScoreMap6 : MonoBehaviour {

	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("scoreMapSix",0)+"";
	}
}
