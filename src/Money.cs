/*
 * Shows the saved "money" value, or 0 if unset, in this object's label at start.
 */
using UnityEngine;

public class Money : MonoBehaviour {
	void Start () {
		this.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("money",0)+"";
	}
}
