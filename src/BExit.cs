/*
 * Opens an exit panel on a click or the Escape key, but only while the game is not stopped. It
 * then sets MyDefine.isStoped, so neither input opens a second copy until that flag is cleared.
 */
using UnityEngine;

public class BExit : MonoBehaviour
{
    public GameObject exitPanel;

    void Show()
    {
        GameObject newExitPanel = Object.Instantiate(exitPanel) as GameObject;
        
        // The copy is parented under the object named Panel, centred, and set to unit scale.
        newExitPanel.transform.parent = GameObject.Find("Panel").transform;
        newExitPanel.transform.localPosition = new Vector3(0, 0, 0);
        newExitPanel.transform.localScale = new Vector3(1, 1, 1);

        MyDefine.isStoped = true;
    }
	// Use this for initialization
	void Start () {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}
	
	void OnClick ()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;

        if (!MyDefine.isStoped)
        {
            Show();
        }
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!MyDefine.isStoped)
            {
                Show();
            }
        }
    }

}
