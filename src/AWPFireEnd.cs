/*
 * Links firing to the aim component: FireStart calls StopAiming and FireEnd calls Aiming, but only
 * while MyAim reports aim mode.
 */
using UnityEngine;

public class AWPFireEnd : MonoBehaviour {

    MyAim myAim;

	// Use this for initialization
	void Start () {
        myAim = GameObject.FindGameObjectWithTag("MyAim").GetComponent<MyAim>();
	}

    public void FireEnd()
    {
        if (!myAim.isInAimMode)
            return;

        myAim.Aiming();
    }

    public void FireStart()
    {
        if (!myAim.isInAimMode)
            return;

        myAim.StopAiming();
    }
}
