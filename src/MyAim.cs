using UnityEngine;

/// <summary>
/// The sniper scope. The player's aim control sets isInAimMode; Aiming and StopAiming only show and
/// hide the scope view.
/// </summary>
public class MyAim : MonoBehaviour {
	public bool isInAimMode;
	public GameObject scopeView;

	public void Aiming () {
		scopeView.SetActive(true);
	}

	public void StopAiming () {
		scopeView.SetActive(false);
	}
}
