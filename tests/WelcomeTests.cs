using UnityEngine;
using Xunit;

public class WelcomeTests : World
{
    static GameObject UI() { return Find("UI"); }

    [Fact]
    public void CopyrightPanelEndLoadsWelcome()
    {
        Host.Load("Copyright");
        Find("CopyrightPanel").SendMessage("CopyrightPanelOver");
        Host.Step();
        Assert.Equal("Welcome", Host.scene);
        Assert.Null(Find("CopyrightPanel"));
    }

    [Fact]
    public void FirstVisitRequestsAdsAndShowsThemTwoSecondsLater()
    {
        PlayerPrefs.SetFloat("Volum", 0.3f);
        // Loading Welcome clears isStoped, and on its first frame the volume is read from the
        // Volum pref.
        MyDefine.isStoped = true;
        Host.Load("Welcome");
        Assert.False(MyDefine.isStoped);
        Host.Step();
        Assert.Equal(0.3f, MyDefine.volumn);
        Assert.True(UI().transform.Find("LogoPanel").gameObject.activeSelf);
        Assert.True(Ads.instance.HasAdmobAD() && Ads.instance.HasAdmobRewardedAD());
        Assert.True(MyAds.instance.ShouldShowAD() && MyAds.instance.videoLoaded);
        // Ads are requested on load but appear only after 2 s: none at 1.9 s, all at 2.1 s.
        Host.Run(1.9f);
        Assert.False(Ads.instance.isBannerShowing || MyAds.instance.imageShown);
        Host.Run(0.2f);
        Assert.True(Ads.instance.isBannerShowing && MyAds.instance.imageShown && MyAds.instance.videoShown);

        // A later visit shows the banner and house ads at once, without the logo.
        Host.Load("Welcome");
        // The video is hidden before the frame, so the videoShown check shows that this visit
        // shows it again.
        MyAds.instance.HideVideoAD();
        Host.Step();
        Assert.False(UI().transform.Find("LogoPanel").gameObject.activeSelf);
        Assert.True(MyAds.instance.imageShown && MyAds.instance.videoShown);
    }

    [Fact]
    public void ButtonsOpenTheMenuPanelsAndPages()
    {
        Host.Load("Welcome");
        Host.Step();
        // Each of these handlers opens one URL, giving five in total.
        foreach (string page in new[] { "OnClickRateBtn", "OnClickMoreBtn", "OnClickPrivacyBtn", "OnClickGunShootWar", "OnClickProStrike" })
            UI().SendMessage(page);
        Assert.Equal(5, Host.urls.Count);
        UI().SendMessage("OnClickPlayBtn");
        Host.Step();
        // Play from the welcome UI opens the menu with panelID 0, the map panel.
        Assert.Equal(("menu", 0), (Host.scene, MyDefine.panelID));

        // The NGUI welcome buttons.
        foreach (System.Type link in new[] { typeof(Rate), typeof(LinkGunFireDefense), typeof(LinkGunShootWar), typeof(LinkGunShootWar2), typeof(LinkSniperShootWar) })
            Scenes.Make("Link", null, typeof(UIButtonSound), link).SendMessage("OnClick");
        Assert.Equal(10, Host.urls.Count);
        Scenes.Make("BSetting", null, typeof(UIButtonSound), typeof(BSetting)).SendMessage("OnClick");
        // BSetting only sets panelID; the BPlay click below sets it back to 0.
        Assert.Equal(1, MyDefine.panelID);
        Scenes.Make("BPlay", null, typeof(UIButtonSound), typeof(BPlay)).SendMessage("OnClick");
        Host.Step();
        Assert.Equal(("menu", 0), (Host.scene, MyDefine.panelID));

        Host.Load("Welcome");
        Host.Step();
        // Message name kept as the handler spells it.
        UI().SendMessage("OnCliceSettingBtn");
        Host.Step();
        Assert.Equal(("menu", 1), (Host.scene, MyDefine.panelID));
    }

    [Fact]
    public void ExitShowsAnAdThenThePanelWhichNoHidesAndYesQuits()
    {
        Host.Load("Welcome");
        Host.Run(2.1f);
        GameObject exitPanel = UI().transform.Find("ExitPanel").gameObject;

        // A loaded house ad comes first, and the panel opens at once.
        MyAds.instance.RequestAD1Images();
        UI().SendMessage("OnClickExitBtn");
        Assert.True(exitPanel.activeSelf && MyAds.instance.imageShown && Ads.instance.HasAdmobAD());
        exitPanel.SetActive(false);

        // Else the interstitial, and the panel opens behind it.
        Ads.instance.ShowAdmobADValue = 1;
        UI().SendMessage("OnClickExitBtn");
        // Here the interstitial is used up and the panel stays closed until about 0.3 s later.
        Assert.False(exitPanel.activeSelf || Ads.instance.HasAdmobAD());
        Host.Run(0.3f);
        Assert.True(exitPanel.activeSelf);
        UI().SendMessage("OnClickExitNoBtn");
        Assert.False(exitPanel.activeSelf);
        // Closing the panel with No also shows the video ad.
        Assert.True(MyAds.instance.videoShown);
        UI().SendMessage("OnClickExitYesBtn");
        Assert.True(Host.quit);
    }

    [Fact]
    public void NguiExitOpensOnePausedPanelThatCancelCloses()
    {
        GameObject panel = Scenes.Make("Panel", null);
        GameObject exitPanel = Host.Prefab(Scenes.Make("ExitPanel", null));
        Scenes.Make("ButttonCancel", exitPanel, typeof(UIButtonSound), typeof(ButttonCancel));
        Scenes.Make("ExitGame", exitPanel, typeof(UIButtonSound), typeof(ExitGame));
        Scenes.Make("BExit", null, typeof(UIButtonSound), typeof(BExit)).GetComponent<BExit>().exitPanel = exitPanel;
        Click("BExit");
        // Opening the exit panel pauses the game through MyDefine.isStoped.
        Assert.True(MyDefine.isStoped);
        Host.Press(KeyCode.Escape);
        Host.Step();
        Click("BExit");
        // Escape and a second click while a panel is open leave just one panel instance under
        // Panel.
        Assert.Equal(1, panel.transform.childCount);
        Click("ButttonCancel");
        Host.Step();
        // Cancel removes the panel and clears the pause.
        Assert.Equal(0, panel.transform.childCount);
        Assert.False(MyDefine.isStoped);

        // Escape opens the panel when none is open.
        Host.Press(KeyCode.Escape);
        Host.Step();
        Click("ExitGame");
        Assert.True(Host.quit);
    }

    [Fact]
    public void RatingPanelDontShowSavesTheChoiceAndLaterOnlyCloses()
    {
        GameObject rating = Scenes.Make("RatePanel", null);
        Scenes.Make("Later", rating, typeof(UIButtonSound), typeof(Later)).SendMessage("OnClick");
        Host.Step();
        Assert.Null(Find("RatePanel"));
        // Later closes the panel without saving, so the pref still reads its default of 1.
        Assert.Equal(1, PlayerPrefs.GetInt("showRatePanel", 1));
        Scenes.Make("DontShow", Scenes.Make("RatePanel", null), typeof(UIButtonSound), typeof(DontShow)).SendMessage("OnClick");
        Host.Step();
        Assert.Null(Find("RatePanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("showRatePanel", 1));
    }

    [Fact]
    public void SceneMusicPlaysOnceAndSurvivesSceneLoads()
    {
        PlayerPrefs.SetFloat("Volum", 0.4f);
        Host.Load("Welcome");
        AudioSource music = Find("SceneMusic").GetComponent<AudioSource>();
        Host.Load("menu");
        Host.Load("Welcome");
        // The music object from the first load is kept through the menu and back, and is not
        // replaced.
        Assert.Same(music.gameObject, Find("SceneMusic"));
        Assert.Equal(0.4f, music.volume);
        Assert.Single(music.played);
        GameObject[] copies = System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "SceneMusic");
        // The second load makes one extra SceneMusic object; the assertion below shows it never
        // plays, so the music is heard only once.
        Assert.Equal(2, copies.Length);
        Assert.Empty(copies[1].GetComponent<AudioSource>().played);
    }
}
