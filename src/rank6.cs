/*
 * Leaderboard button. When the local user isn't authenticated, a click starts sign-in and reports
 * progress in authenticateLabel. Otherwise it submits the saved "scoreMapSix" score.
 */
using UnityEngine;

public class rank6 : MonoBehaviour {
	
	public UILabel authenticateLabel;
	
	void Start () {
		this.gameObject.GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	void OnClick () {
		if (!Social.localUser.authenticated)
		{
			// determine if a user is authenticated
			authenticateLabel.text = "Authenticating........";
			Social.localUser.Authenticate((bool success) =>
			                              {
				if (success)
				{
					authenticateLabel.text = "Authenticated";
				}
				else
				{
					// A failed sign-in empties the label, and the user stays unauthenticated so
					// the next click retries.
					authenticateLabel.text = "";
				}
			});
		}
		else{
			Social.ReportScore(PlayerPrefs.GetInt("scoreMapSix",0), "YOUR_LEADERBOARD_ID_6",(bool success) => {
			});
		}
	}
}
