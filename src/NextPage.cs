/*
 * Cycles through pages and shows only pages[id]. pageUp picks the direction, and the index wraps
 * at both ends.
 */
using UnityEngine;

public class NextPage : MonoBehaviour {
	public GameObject[] pages;
	private int length;
	/// <summary>
	/// Static, so all NextPage instances share one current page. With 3 pages, going back from 0
	/// gives 2.
	/// </summary>
	private static int id=0;
	public bool pageUp=true;

	void Start () {
		length=pages.Length;
	}

	void OnClick () {
		if(pageUp){
			id++;
			if(id==length){
				id=0;
			}
		}else{
			id--;
			if(id==-1){
				id=length-1;
			}

		}

		for(int i=0; i<length; i++){
			pages[i].SetActive(false);
		}
		pages[id].SetActive(true);

	}
}
