using UnityEngine;

/// <summary>
/// Holds the menu's panels (0 map, 1 setting, 2 more, 3 rank) and slides the chosen one in.
/// </summary>
public class DealButtons : MonoBehaviour {
	public GameObject[] panels;
	/// <summary>
	/// The panel starts this far to the right and slides left into place.
	/// </summary>
	public float slideFrom = 800;
	public float slideSpeed = 4000;
	private Transform movingPanel;

	void Start () {
		SetID(MyDefine.panelID);
	}

	public void SetID (int id) {
		for(int i=0; i<panels.Length; i++){
			panels[i].SetActive(i == id);
		}
		movingPanel = panels[id].transform;
		movingPanel.localPosition = new Vector3(slideFrom, 0, 0);
		MyDefine.menuPanelIsMoving = true;
	}

	void Update () {
		if(!MyDefine.menuPanelIsMoving){return;}
		float x = movingPanel.localPosition.x - slideSpeed * Time.deltaTime;
		if(x <= 0){
			x = 0;
			MyDefine.menuPanelIsMoving = false;
		}
		movingPanel.localPosition = new Vector3(x, 0, 0);
	}
}
