/*
 * Starts background music once per run. The first instance reads the saved volume, plays, survives
 * scene loads and sets the flag, so later copies skip this setup.
 */
using UnityEngine;

public class SceneMusic : MonoBehaviour {
	
	void Awake()
    {
        if (!MyDefine.sceneMusicOn)
        {
            gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Volum", 1);
            gameObject.GetComponent<AudioSource>().Play();

            DontDestroyOnLoad(gameObject);

            MyDefine.sceneMusicOn = true;
        }
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
}
