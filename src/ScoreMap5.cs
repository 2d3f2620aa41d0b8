/*
 * Shows the saved "scoreMapFour" score, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class ScoreMap5 : MonoBehaviour {

	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("scoreMapFour",0)+"";
	}
}
