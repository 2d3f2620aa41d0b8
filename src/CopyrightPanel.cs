using UnityEngine;

public class CopyrightPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void CopyrightPanelOver()
    {
        Object.Destroy(gameObject);
        Application.LoadLevel("Welcome");
    }
}
