/*
 * Selects menu panel 0 and loads the menu scene when clicked.
 */
using UnityEngine;

public class BPlay : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

	void OnClick ()
    {
        MyDefine.panelID = 0;
        Application.LoadLevel("menu");
	}
}
