/*
 * Shows the saved "total3" score, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class ScoreMap3 : MonoBehaviour {

	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("total3",0)+"";
	}
}
