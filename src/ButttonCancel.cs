/*
 * Closes the enclosing panel by destroying the button's parent, then clears the stopped flag so
 * play resumes.
 */
using UnityEngine;

public class ButttonCancel : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

	void OnClick ()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
		Object.Destroy(gameObject.transform.parent.gameObject);
        MyDefine.isStoped = false;
	}
}
