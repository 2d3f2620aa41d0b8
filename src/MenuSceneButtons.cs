/*
 * Menu buttons are told apart by GameObject name. Ids 0 to 3 are tabs: they swap the four tab
 * sprites and pass their id to DealButtons.SetID on "BackGround". Id 5 loads the gameplay scene
 * for the selected map, and id 4 returns to "Welcome", also on Escape or Home. Clicks are ignored
 * while MyDefine.menuPanelIsMoving is set.
 */
using UnityEngine;

public class MenuSceneButtons : MonoBehaviour {
	private int id;
	private DealButtons db;
	void Start () {
		// Names not listed here keep id 0, the same as BMap.
		if(this.gameObject.name == "BBack") {id=4;} else
		if(this.gameObject.name == "BRank") {id=3;} else
		if(this.gameObject.name == "BMap") {id=0;} else
		if(this.gameObject.name == "BPlay") {id=5;} else
		if(this.gameObject.name == "BSetting") {id=1;} else
		if(this.gameObject.name == "BMore") {id=2;}

		db=GameObject.Find("BackGround").GetComponent<DealButtons>();
		// On start, the tab matching MyDefine.panelID gets the sprite it also receives when
		// clicked. Only panels 0 and 1 are handled here.
		if(MyDefine.panelID==0){
			if(id==0){
				this.gameObject.transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
				= "FireStrikeUI_26";
			}
		}else if(MyDefine.panelID==1){
			if(id==1){
				this.gameObject.transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
				= "FireStrikeUI_28";
			}
		}

		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	void Update () {
		// Only the back button polls these keys, so one key press triggers one load and not one
		// per menu button.
		if(id != 4){return;}
		if(Input.GetKeyUp(KeyCode.Escape) 
		   || Input.GetKeyUp(KeyCode.Home)
		   )
		{Application.LoadLevel("Welcome");}
	}
	void OnClick () {
		if(MyDefine.menuPanelIsMoving){
			return;
		}
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
		if(id == 5){
			// With nowLevel 0, Play opens panel 0 through DealButtons instead of loading a scene,
			// without the sprite swap that a tab click does.
			if(MyDefine.nowLevel==0){
				db.SetID(0);
				return;
			}
			// Maps pair up by scene: 1 and 4, 2 and 5, 3 and 6. For example, mapID 5 loads
			// "ice_world". Any other mapID loads nothing but still shows the loading label.
			if(MyDefine.mapID == 1 
			   || MyDefine.mapID == 4){
				Application.LoadLevel("CS");
			}else if(MyDefine.mapID == 2 
			         || MyDefine.mapID == 5){
				Application.LoadLevel("ice_world");
			}else if(MyDefine.mapID == 3 
			         || MyDefine.mapID == 6){
				Application.LoadLevel("AWP_Map");
			}
			GameObject.Find("LabelLoading").GetComponent<UILabel>()
				.enabled=true;
		}else if(id==4){
			// Set before the load so the static flag already holds true when the Welcome scene
			// starts.
			MyDefine.isBackToWelcome=true;
			Application.LoadLevel("Welcome");
		}else{
			// Each tab branch sets all four tab sprites. The clicked tab gets a sprite used for it
			// in no other branch, and the rest get their shared one, so a new tab needs its own
			// branch and a case in every existing branch.
			if(id == 0){
				GameObject.Find("BRank").transform.Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_13";

				GameObject.Find("BMap").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_26";

				GameObject.Find("BSetting").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_15";

				GameObject.Find("BMore").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_29";
			}else if(id==1){
				GameObject.Find("BRank").transform.Find("Background").
					GetComponent<UISprite>().
						spriteName
						= "FireStrikeUI_13";
				
				GameObject.Find("BMap").transform.
				Find("Background").
				GetComponent<UISprite>().
				spriteName
					= "FireStrikeUI_11";
				
				GameObject.Find("BSetting").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_28";
				
				GameObject.Find("BMore").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_29";
			}else if(id==2){
				GameObject.Find("BRank").transform.Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_13";
				
				GameObject.Find("BMap").transform.
				Find("Background").
				GetComponent<UISprite>().
				spriteName
					= "FireStrikeUI_11";
				
				GameObject.Find("BSetting").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_15";
				
				GameObject.Find("BMore").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_10";
			}else if(id==3){
				GameObject.Find("BRank").transform.Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_27";
				
				GameObject.Find("BMap").transform.
				Find("Background").
				GetComponent<UISprite>().
				spriteName
					= "FireStrikeUI_11";
				
				GameObject.Find("BSetting").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_15";
				
				GameObject.Find("BMore").transform.
					Find("Background").
					GetComponent<UISprite>().
					spriteName
					= "FireStrikeUI_29";
			}
			// Runs after the sprite swap for every tab id from 0 to 3.
			db.SetID(id);
		}




	}
}
