using UnityEngine;

/// <summary>
/// Shows the coin a kill earns: a copy of the coin-label prefab (UILabel and CoinLabel), whose name
/// CoinLabel reads.
/// </summary>
public class ScoreLabel : MonoBehaviour {
	public static ScoreLabel theScoreLabel;
	public GameObject coinLabel;

	void Awake () {
		theScoreLabel = this;
	}

	public void Show (Vector3 pos, string name) {
		GameObject label = (GameObject)Instantiate(coinLabel);
		label.transform.parent = transform;
		label.transform.position = pos;
		label.name = name;
	}
}
