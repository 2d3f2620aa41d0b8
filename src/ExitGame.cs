/*
 * Quits the application on click; the button sound uses the stored volume.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

	void OnClick ()
    {
		Application.Quit();
	}

}
