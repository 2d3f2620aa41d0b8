/*
 * Initializes MyDefine in Awake, then loads the saved volume (default 1) and clears isBack.
 */
using UnityEngine;

public class Welcome : MonoBehaviour {
    void Awake()
    {
        MyDefine.Init();
    }

	// Use this for initialization
	void Start () {
        MyDefine.volumn = PlayerPrefs.GetFloat("Volum", 1);
        MyDefine.isBack = false;
    }
}
