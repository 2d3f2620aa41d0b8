/*
 * Shows the saved "scoreMapThree" score, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class ScoreMap4 : MonoBehaviour {

	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("scoreMapThree",0)+"";
	}
}
