using UnityEngine;

/// <summary>
/// The BNext and BPrev buttons: page the selected map's level list within pages 0..2.
/// </summary>
public class ButtonDownUp : MonoBehaviour {
	public static int blocksListID;

	void OnClick () {
		MapPanelButtons map = GameObject.Find("BMap"+MyDefine.mapID).GetComponent<MapPanelButtons>();
		if(this.gameObject.name == "BNext"){
			map.ShowNextBlockList();
			if(blocksListID < 2){blocksListID++;}
		}else{
			map.ShowLastBlockList();
			if(blocksListID > 0){blocksListID--;}
		}
		// Only the buttons that can still move stay visible and clickable.
		SetButton("BNext", blocksListID < 2);
		SetButton("BPrev", blocksListID > 0);
	}

	void SetButton (string buttonName, bool on) {
		GameObject.Find(buttonName).transform.
			Find("Background").
			GetComponent<UISprite>().enabled=on;
		GameObject.Find(buttonName).
			GetComponent<BoxCollider>().enabled=on;
	}
}
