/*
 * Opens a fixed store page with Application.OpenURL on click; the button sound uses the stored
 * volume.
 */
using UnityEngine;

public class Rate : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

	void OnClick ()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.professionalstriker3d");
	}
}
