/*
 * Launches the rigidbody forward at 40 units per second. The object is destroyed on its first
 * collision or once it has lived more than five seconds, whichever comes first.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    int speed = 40;
    int liveTime = 5;

    float theTime;
    Transform mTransform;

	// Use this for initialization
	void Start () {
        mTransform = transform;
        gameObject.GetComponent<Rigidbody>().velocity = mTransform.forward * speed;
	}
	
	// Update is called once per frame
	void Update () {
        theTime += Time.deltaTime;
        if (theTime > liveTime)
            Destroy(gameObject);
	}

    void OnCollisionEnter(Collision other)
    {
        Destroy(gameObject);
    }
}
