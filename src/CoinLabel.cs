/*
 * Floating reward label that chooses its text, colour and scale from the object's name. It then
 * rises at 40 units per second and destroys itself after two seconds.
 */
using UnityEngine;

public class CoinLabel : MonoBehaviour {
    float time;
    Transform mTransform;
    int speed = 40;
	int bigSize=45;

	// Use this for initialization
	void Start () {
        mTransform = gameObject.transform;
		// Names other than l1, l3 and l4 keep the prefab's text and colour and the default scale
		// of 45.
		if(gameObject.name=="l1")
		{
			bigSize=25;
			gameObject.GetComponent<UILabel>().text="+100$";
		    gameObject.GetComponent<UILabel>().color=Color.green;
		}
		else if (gameObject.name == "l3")
        {
            bigSize = 30;
            gameObject.GetComponent<UILabel>().text = "+150$";
            gameObject.GetComponent<UILabel>().color = Color.red;
        }
        else if (gameObject.name == "l4")
        {
            bigSize = 65;
            gameObject.GetComponent<UILabel>().text = "+100$";
            gameObject.GetComponent<UILabel>().color = Color.red;
        }
		mTransform.localScale = new Vector3 (bigSize,bigSize,0);
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        mTransform.localPosition += new Vector3(0, speed * Time.deltaTime, 0);
        if (time > 2) 
            Destroy(gameObject);
	}
}
