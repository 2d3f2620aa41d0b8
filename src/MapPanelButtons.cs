/*
 * Map selection button, one of BMap1 to BMap6, that keeps MyDefine.mapID in sync and shows a
 * "Selected" sprite on the chosen map. Maps 1 to 3 split their levels into pages of 15, and the
 * page holding the saved level ("blockIDMap"+mapID) is instantiated from blocksList as one object
 * named "blocksToSelect" under the button's parent. Maps 4 to 6 always show page 0 and hide the
 * BNext and BPrev page buttons. Page changes destroy the current list and set isShow, and Update
 * rebuilds it once the old object is gone, since Destroy is deferred to the end of the frame.
 */
using UnityEngine;

public class MapPanelButtons : MonoBehaviour {
	/// <summary>
	/// Page prefabs indexed by blocksListID. The paging methods keep the index between 0 and 2.
	/// </summary>
	public GameObject[] blocksList;
	private int mapID;
	private int blockIDMap=1;
	/// <summary>
	/// Levels per page. Level 16 gives (16-1)/15 = 1, the second page, while levels 1 to 15 give
	/// page 0.
	/// </summary>
	private int blocksOneTime=15;
	private int blocksListID;
	private bool isShow;


	void Start () {
		// Any other name leaves mapID at 0, which Click handles by only removing the list.
		if(this.gameObject.name == "BMap1") {mapID=1;} else
		if(this.gameObject.name == "BMap2") {mapID=2;} else
		if(this.gameObject.name == "BMap3") {mapID=3;} else
		if(this.gameObject.name == "BMap4") {mapID=4;} else
		if(this.gameObject.name == "BMap5") {mapID=5;} else
		if(this.gameObject.name == "BMap6") {mapID=6;}

		// Only the button matching the current map does this setup, so the list is built once even
		// though every map button runs Start.
		if(MyDefine.mapID == mapID){
			this.gameObject.transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=true;
			
			if(mapID<4){
				blockIDMap=PlayerPrefs.GetInt("blockIDMap"+mapID,1);

				blocksListID=(blockIDMap-1)/blocksOneTime;
				// Shares the computed page with ButtonDownUp through its static field.
				ButtonDownUp.blocksListID=blocksListID;

				ShowBlocksToSelect();
				// Same value as blockIDMap, because MyDefine.mapID equals mapID inside this
				// branch.
				MyDefine.nowLevel=PlayerPrefs.GetInt("blockIDMap"+MyDefine.mapID,1);
			}else if(mapID>3){
				// Maps 4 to 6 have a single page, so both page buttons are hidden and their
				// colliders are disabled so they can't be clicked.
				GameObject.Find("BNext").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=false;

				GameObject.Find("BNext").
					GetComponent<BoxCollider>().enabled=false;

				GameObject.Find("BPrev").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=false;
				
				GameObject.Find("BPrev").
					GetComponent<BoxCollider>().enabled=false;

				blocksListID=0;
				ShowBlocksToSelect();
			}
		}
	}

	void ShowBlocksToSelect(){
		// Keeps at most one list. If an object with this name still exists, including one already
		// passed to Destroy this frame, nothing is built.
		if(GameObject.Find("blocksToSelect") != null){return;}
		GameObject newList = (GameObject)Instantiate(blocksList[blocksListID]);
		// Parented to the button's parent with zero local position and unit scale, so the prefab
		// sits at the panel's origin.
		newList.transform.parent=this.gameObject.transform.parent;
		newList.transform.localPosition=new Vector3(0,0,0);
		newList.transform.localScale=new Vector3(1,1,1);
		newList.name="blocksToSelect";
	}

	public void ShowNextBlockList(){
		// Page 2 is the last page, so going forward stops there.
		if(blocksListID==2){return;}
		// The next page is not built here. Update builds it once this object has actually been
		// removed.
		Destroy(GameObject.Find("blocksToSelect"));
		blocksListID++;
		isShow=true;
	}
	public void ShowLastBlockList(){
		// Page 0 is the first page, so going back stops there. The rebuild again waits for Update.
		if(blocksListID==0){return;}
		Destroy(GameObject.Find("blocksToSelect"));
		blocksListID--;
		isShow=true;
	}

	void Update () {
		// Polls every frame until the old list has vanished, then builds the page for the current
		// blocksListID and clears the flag so it happens once.
		if(isShow==true && GameObject.Find("blocksToSelect") == null){
			isShow=false;
			ShowBlocksToSelect();
		}
	}

	void OnClick () {
		// Clicking the map that is already selected does nothing.
		if(MyDefine.mapID == mapID){return;}
		Click();
	}

	/// <summary>
	/// Public entry that selects this map without OnClick's already-selected check, and rebuilds
	/// the list and page buttons for it.
	/// </summary>
	public void Click () {
		MyDefine.mapID = mapID;
		// The "Selected" sprite is cleared only within the same group: maps 1 to 3 clear each
		// other, and maps 4 to 6 clear each other.
		if(mapID==2){
			GameObject.Find("BMap1").transform.
				Find("Selected").
					GetComponent<UISprite>().enabled=false;
			
			GameObject.Find("BMap3").transform.
				Find("Selected").
					GetComponent<UISprite>().enabled=false;
			
		}else if(mapID==3){
			GameObject.Find("BMap1").transform.
				Find("Selected").
					GetComponent<UISprite>().enabled=false;
			
			GameObject.Find("BMap2").transform.
				Find("Selected").
					GetComponent<UISprite>().enabled=false;
			
		}else if(mapID==4){
			GameObject.Find("BMap5").transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=false;
			
			GameObject.Find("BMap6").transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=false;
			
		}else if(mapID==5){
			GameObject.Find("BMap4").transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=false;
			
			GameObject.Find("BMap6").transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=false;
			
		}else if(mapID==6){
			GameObject.Find("BMap4").transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=false;
			
			GameObject.Find("BMap5").transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=false;
		}else if(mapID==1){
			GameObject.Find("BMap2").transform.
				Find("Selected").
					GetComponent<UISprite>().enabled=false;
			
			GameObject.Find("BMap3").transform.
				Find("Selected").
					GetComponent<UISprite>().enabled=false;
		}
		this.gameObject.transform.
			Find("Selected").
			GetComponent<UISprite>().enabled=true;
		
		if(mapID<4){
			MyDefine.nowLevel=PlayerPrefs.GetInt("blockIDMap"+mapID,1);
			blockIDMap=PlayerPrefs.GetInt("blockIDMap"+mapID,1);
			
			// The page holding the saved level. For example, saved level 31 gives (31-1)/15 = 2,
			// the last page.
			blocksListID=(blockIDMap-1)/blocksOneTime;
			
			ButtonDownUp.blocksListID=blocksListID;
			
			Destroy(GameObject.Find("blocksToSelect"));
			
			isShow=true;
			
			MyDefine.nowLevel=PlayerPrefs.GetInt("blockIDMap"+mapID,1);
			
			// The page buttons follow the page. Page 0 hides BPrev, page 2 hides BNext, and page 1
			// shows both.
			if(blocksListID==0){
				GameObject.Find("BNext").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=true;
				GameObject.Find("BNext").
					GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("BPrev").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=false;
				GameObject.Find("BPrev").
					GetComponent<BoxCollider>().enabled=false;
			}else if(blocksListID==2){
				GameObject.Find("BPrev").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=true;
				GameObject.Find("BPrev").
					GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("BNext").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=false;
				GameObject.Find("BNext").
						GetComponent<BoxCollider>().enabled=false;

			}else{
				GameObject.Find("BNext").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=true;
				GameObject.Find("BNext").
						GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("BPrev").transform.
					Find("Background").
					GetComponent<UISprite>().enabled=true;
				GameObject.Find("BPrev").
						GetComponent<BoxCollider>().enabled=true;
			}
			
		}else if(mapID>3){
			GameObject.Find("BNext").transform.
				Find("Background").
				GetComponent<UISprite>().enabled=false;
			GameObject.Find("BNext").
					GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("BPrev").transform.
				Find("Background").
				GetComponent<UISprite>().enabled=false;
			GameObject.Find("BPrev").
					GetComponent<BoxCollider>().enabled=false;
			
			Destroy(GameObject.Find("blocksToSelect"));
			
			// Maps 4 to 6 always use the first prefab in blocksList.
			blocksListID=0;
			isShow=true;
			
		}else if(mapID==0){
			// mapID 0, from an unmatched button name, removes the list and builds none, because
			// isShow stays unset.
			Destroy(GameObject.Find("blocksToSelect"));
		}
	}
}
