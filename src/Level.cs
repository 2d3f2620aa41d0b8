using UnityEngine;

/// <summary>
/// Runs one level: spawns its enemies over time, keeps the score and shows the enemy life bar and
/// the buy panel.
/// </summary>
public class Level : MonoBehaviour {
	public static Level theLevel;
	public bool isLevelUp;
	/// <summary>
	/// Set once the last enemy of the level has spawned.
	/// </summary>
	public bool isEnemyAllAppear;
	public GameObject enemy;
	public Transform[] enemyPoints;
	public int enemyNum = 10;
	public float spawnTime = 3;
	public UILabel scoreLabel;
	public UISlider lifeBar;
	public GameObject buyPanel;
	private int spawnNum;
	private float t;
	private int score;
	/// <summary>
	/// The best-score key of each map, as ScoreMap1..6 read them.
	/// </summary>
	private string[] bestScoreKeys = {"total1", "total2", "total3", "scoreMapThree", "scoreMapFour", "scoreMapSix"};

	void Awake () {
		theLevel = this;
	}

	void Start () {
		Enemy.enemyNumNow = 0;
	}

	void Update () {
		if(isEnemyAllAppear || MyDefine.isStoped){return;}
		t += Time.deltaTime;
		if(t < spawnTime){return;}
		t = 0;
		GameObject e = (GameObject)Instantiate(enemy);
		e.transform.position = enemyPoints[spawnNum % enemyPoints.Length].position;
		spawnNum++;
		Enemy.enemyNumNow++;
		if(spawnNum >= enemyNum){
			isEnemyAllAppear = true;
		}
	}

	public void AddScore (int addScore) {
		score += addScore;
		scoreLabel.text = score+"";
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money",0)+addScore);
		string key = bestScoreKeys[MyDefine.mapID-1];
		if(score > PlayerPrefs.GetInt(key,0)){
			PlayerPrefs.SetInt(key, score);
		}
	}

	/// <summary>
	/// Shows the bar at pos with the part of the life left after the hit.
	/// </summary>
	public void SetEnemyLifeBar (float life, float cut, Transform pos) {
		lifeBar.gameObject.SetActive(true);
		lifeBar.transform.position = pos.position;
		lifeBar.sliderValue = life - cut;
	}

	public void ShowBuyPanel () {
		buyPanel.SetActive(true);
	}
}
