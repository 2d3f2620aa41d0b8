/*
 * Flashes the mesh for about 0.1 seconds per OneShow call. The renderer starts hidden, a call
 * shows it and starts the timer, and calls made while it is visible are ignored rather than
 * extending the flash.
 */
using UnityEngine;

public class EnemyGunEffect : MonoBehaviour {
    float theTime;
    bool isShow;
    float oneShowTime = 0.1f;

    public void OneShow()
    {
        if (isShow)
            return;

        isShow = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
    }

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
    void Update()
    {
        if (isShow)
        {
            theTime += Time.deltaTime;
            if (theTime > oneShowTime)
            {
                isShow = false;
                theTime = 0;
                gameObject.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }
}
