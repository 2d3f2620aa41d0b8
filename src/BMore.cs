/*
 * Sets the button sound to the stored volume; clicking does nothing.
 */
using UnityEngine;

public class BMore : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

    void OnClick()
    {
    }
}
