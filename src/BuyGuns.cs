/*
 * Shop button for one of four guns. Start takes the price, bit value and display name from the
 * GameObject's name (Gun1 to Gun4) and reads ownership from the saved "gunType" bit mask. OnClick
 * checks ownership, spends saved "money", updates the "money" label and records the gun, reporting
 * each outcome through the Notice found three parents up.
 */
using UnityEngine;

public class BuyGuns : MonoBehaviour {
	private Notice notice;
	private int price=2000;
	private bool hasTheGun;
	private int gunType;
	private int gun;
	private string gunName;
	// Use this for initialization
	void Start () {
		gunType = PlayerPrefs.GetInt("gunType",0);
		if(this.gameObject.name == "Gun1"){
			price=2000;
			gun = 1;
			gunName="M16A2";
			// Gun n owns bit n-1. For example, gunType 5 (binary 101) means Gun1 and Gun3 are
			// owned.
			if((gunType & 1) == 1){
				hasTheGun=true;
			}
		}else if(this.gameObject.name == "Gun2"){
			price=5000;
			gun = 2;
			gunName="W066";
			if(((gunType >> 1) & 1) == 1){
				hasTheGun=true;
			}
		}else if(this.gameObject.name == "Gun3"){
			price=8000;
			gun = 4;
			gunName="M870";
			if(((gunType >> 2) & 1) == 1){
				hasTheGun=true;
			}
		}else if(this.gameObject.name == "Gun4"){
			price=10000;
			gun = 8;
			gunName="Barrett";
			if(((gunType >> 3) & 1) == 1){
				hasTheGun=true;
			}
		}
		notice = this.gameObject.
			transform.parent.parent.parent.
			Find("Notice").GetComponent<Notice>();
	}

	void OnClick () {
		if(hasTheGun){
			notice.Show("You already have the gun!");
			return;
		}
		if(PlayerPrefs.GetInt("money",0)>=price){
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money",0)-price);
			this.gameObject.
				transform.parent.parent.parent.
				Find("money").GetComponent<UILabel>().
					text= PlayerPrefs.GetInt("money",0)+"";
			hasTheGun=true;
			PlayerPrefs.SetInt("gunType", PlayerPrefs.GetInt("gunType",0)+gun);
			notice.Show("You get "+gunName);
		}else{
			notice.Show("NO Enough money!");
		}
	}
}
