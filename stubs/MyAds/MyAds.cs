// Stand-in for the maker's house-ad service (MyAds): image and video ads "load" at once, and a
// show prints the ad. One instance lives across scenes.
using UnityEngine;

public class MyAds : MonoBehaviour
{
    public static MyAds instance;
    public bool hasShowLoading;
    public bool imageLoaded, imageShown, videoLoaded, videoShown;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void RequestAD1Images() { imageLoaded = true; imageShown = false; }
    public void RequestAD2Images() { RequestAD1Images(); }
    public void RequestVideoAD1() { videoLoaded = true; }
    public void RequestVideoAD2() { videoLoaded = true; }

    // An image ad is loaded and not shown yet.
    public bool ShouldShowAD() { return imageLoaded && !imageShown; }

    public void ShowAD()
    {
        if (!ShouldShowAD())
            return;
        imageShown = true;
        print("[ads] house ad shown");
    }

    public void ShowVideoAD()
    {
        videoShown = videoLoaded;
        print("[ads] house video ad shown: " + videoShown);
    }

    public void HideVideoAD() { videoShown = false; }
}
