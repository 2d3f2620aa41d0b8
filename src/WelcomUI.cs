/*
 * Welcome screen handlers. Each button plays the shared clip, then loads the menu with a panel
 * index, opens a web page, or shows or answers the exit panel. On the first visit in a run, Start
 * runs a coroutine that shows the logo, issues ad requests, waits two seconds, then shows a banner
 * and ads. Later visits, told apart by MyAds.instance.hasShowLoading, show and request ads at
 * once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class WelcomUI : MonoBehaviour {

    public GameObject exitPanel;
    public GameObject logoPanel;

    public AudioSource audioSource;
    public AudioClip buttonClip;

    IEnumerator ShowLoadingUI()
    {
        logoPanel.SetActive(true);

        // Set before the first yield, so re-entering this scene within the two seconds already
        // takes the later-visit path.
        MyAds.instance.hasShowLoading = true;
        Ads.instance.RequestAdmobGameOverAD();
        Ads.instance.RequestAdmobRewardedAD();
        MyAds.instance.RequestAD1Images();
        MyAds.instance.RequestAD2Images();
        MyAds.instance.RequestVideoAD1();
        MyAds.instance.RequestVideoAD2();

        // The banner request and ad display calls wait two seconds after the requests above.
        yield return new WaitForSeconds(2);

        Ads.instance.RequestAdmobBanner();
        MyAds.instance.ShowAD();
        MyAds.instance.ShowVideoAD();
    }

	// Use this for initialization
	void Start () {
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.clip = buttonClip;
        audioSource.volume = MyDefine.volumn;

        // Restores normal time flow on every entry, whatever scale the previous scene left.
        Time.timeScale = 1;

        if (!MyAds.instance.hasShowLoading)
        {
            StartCoroutine(ShowLoadingUI());
        }
        else
        {
            Ads.instance.ShowBanner();
            MyAds.instance.RequestAD1Images();
            MyAds.instance.RequestAD2Images();
            MyAds.instance.RequestVideoAD1();
            MyAds.instance.RequestVideoAD2();

            MyAds.instance.ShowAD();
            MyAds.instance.ShowVideoAD();
        }
	}
	
	public void OnClickExitBtn()
    {
        audioSource.Play();

        // When the exit ad is shown, the panel appears 0.2 seconds later; otherwise it opens
        // within this call.
        StartCoroutine(ShowExit());

        // Runs after ShowExit has reached its first yield or finished.
        MyAds.instance.HideVideoAD();
    }

    IEnumerator ShowExit()
    {
        if (MyAds.instance.ShouldShowAD())
            MyAds.instance.ShowAD();
        else if (Ads.instance.HasAD())
        {
            Ads.instance.ShowExitAD();
            yield return new WaitForSeconds(0.2f);
        }

        exitPanel.SetActive(true);
    }

    public void OnCliceSettingBtn()
    {
        audioSource.Play();

        MyAds.instance.HideVideoAD();
        MyDefine.panelID = 1;
        SceneManager.LoadScene("menu");
    }

    public void OnClickRateBtn()
    {
        audioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.professionalstriker3d");
    }

    public void OnClickMoreBtn()
    {
        audioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=DALLEVEX+Studio");
    }

    public void OnClickPrivacyBtn()
    {
        audioSource.Play();
        Application.OpenURL("https://sites.google.com/view/wawoostudio/home");
    }

    public void OnClickPlayBtn()
    {
        audioSource.Play();

        MyDefine.panelID = 0;
        // LoadScene completes after this frame, so the following HideVideoAD call still runs.
        SceneManager.LoadScene("menu");

        MyAds.instance.HideVideoAD();
    }

    public void OnClickExitYesBtn()
    {
        audioSource.Play();
        Application.Quit();
    }

    public void OnClickExitNoBtn()
    {
        audioSource.Play();

        exitPanel.SetActive(false);

        // Restores the video ad hidden when the exit panel opened.
        MyAds.instance.ShowVideoAD();
    }

    public void OnClickGunShootWar()
    {
        audioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.gunshootwar");
    }

    public void OnClickProStrike()
    {
        audioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.snipershootwar");
    }

    void Update()
    {
    }
}
