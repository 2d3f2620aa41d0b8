/*
 * Drives the menu scene, its NGUI widgets and the gun shop through a test host, asserting on
 * visible state and saved prefs. Helpers read sprite names, highlight flags and the page label
 * straight from the scene by object name. Tests set MyDefine fields or PlayerPrefs first, then
 * load or build objects, then click and advance frames with Host.Step or Host.Run. This order
 * matters because the scripts under test read that shared state when the scene loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    static string Sprite(string button) { return Find(button).transform.Find("Background").GetComponent<UISprite>().spriteName; }
    /// <summary>
    /// A button counts as shown only when both its background sprite and its collider are enabled,
    /// so it is both visible and clickable.
    /// </summary>
    static bool Shown(string button) { return Find(button).transform.Find("Background").GetComponent<UISprite>().enabled && Find(button).GetComponent<BoxCollider>().enabled; }
    static bool Selected(int map) { return Find("BMap" + map).transform.Find("Selected").GetComponent<UISprite>().enabled; }
    static string Page() { return Find("blocksToSelect").GetComponent<UILabel>().text; }

    /// <summary>
    /// Half a second of run time lets the menu's opening panel slide finish, so later clicks are
    /// not ignored as mid-move.
    /// </summary>
    static void OpenMenu()
    {
        Host.Load("menu");
        Host.Run(0.5f);
    }

    [Fact]
    public void TabsSlideTheirPanelInAndBackGoesToWelcome()
    {
        // panelID 1 makes the menu open on the settings panel instead of the map panel.
        MyDefine.panelID = 1;
        Host.Load("menu");
        Host.Step();
        Assert.True(Find("SettingPanel").activeSelf && MyDefine.menuPanelIsMoving);
        Assert.Null(Find("MapPanel"));
        Assert.Equal("FireStrikeUI_28", Sprite("BSetting"));
        // This click happens while the panel is still moving, and the assertion below shows it is
        // ignored.
        Click("BRank");
        Assert.Null(Find("RankPanel"));
        Host.Run(0.5f);
        Assert.False(MyDefine.menuPanelIsMoving);
        // When the slide ends, the panel's x position has reached 0.
        Assert.Equal(0, Find("SettingPanel").transform.localPosition.x);
        Click("BRank");
        Assert.True(Find("RankPanel").activeSelf);
        Assert.Null(Find("SettingPanel"));
        Assert.Equal(new[] { "FireStrikeUI_27", "FireStrikeUI_11", "FireStrikeUI_15", "FireStrikeUI_29" }, new[] { Sprite("BRank"), Sprite("BMap"), Sprite("BSetting"), Sprite("BMore") });
        Host.Run(0.5f);
        Click("BBack");
        Host.Step();
        Assert.Equal("Welcome", Host.scene);
        Assert.True(MyDefine.isBackToWelcome);

        // Escape on the menu returns to Welcome, the same as the Back button.
        OpenMenu();
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal("Welcome", Host.scene);
    }

    [Fact]
    public void MapsOpenTheSavedLevelsPageAndPage()
    {
        // The saved level 16 falls on the second 15-level page, so the menu opens on "levels
        // 16-30" with paging possible both ways.
        PlayerPrefs.SetInt("blockIDMap1", 16);
        OpenMenu();
        Click("BMap1");
        Host.Step();
        Assert.True(Selected(1));
        Assert.Equal(16, MyDefine.nowLevel);
        Assert.Equal("levels 16-30", Page());
        Assert.True(Shown("BNext") && Shown("BPrev"));
        // The label is only checked after two frames, so the page change is not read in the same
        // frame as the click.
        Click("BNext");
        Host.Step();
        Host.Step();
        Assert.Equal("levels 31-45", Page());
        // "levels 31-45" is the last page for this map, so Next is hidden there.
        Assert.False(Shown("BNext"));
        Click("BPrev");
        Host.Step();
        Click("BPrev");
        Host.Step();
        Host.Step();
        Assert.Equal("levels 1-15", Page());
        Assert.True(Shown("BNext") && !Shown("BPrev"));

        // Maps 4-6 have one page and no paging.
        Click("BMap4");
        Host.Step();
        Host.Step();
        Assert.Equal("levels 1-15", Page());
        Assert.False(Shown("BNext") || Shown("BPrev"));
    }

    [Fact]
    public void MapHighlightClearsOnlyItsGroupAndReopensOnTheSavedPage()
    {
        OpenMenu();
        // Maps 1-3 and 4-6 form two groups, each holding one highlight: after clicking 2, 5, 3 and
        // 6, only 3 and 6 stay selected.
        foreach (string map in new[] { "BMap2", "BMap5", "BMap3", "BMap6" })
            Click(map);
        Assert.Equal(new[] { false, false, true, false, false, true }, new[] { Selected(1), Selected(2), Selected(3), Selected(4), Selected(5), Selected(6) });

        // mapID 3 with saved level 31 makes the menu reopen with map 3 highlighted and on its
        // third page.
        PlayerPrefs.SetInt("blockIDMap3", 31);
        MyDefine.mapID = 3;
        OpenMenu();
        Assert.True(Selected(3));
        Assert.Equal(31, MyDefine.nowLevel);
        Assert.Equal("levels 31-45", Page());
        Click("BPrev");
        Host.Step();
        Host.Step();
        Assert.Equal("levels 16-30", Page());
        Assert.True(Shown("BNext") && Shown("BPrev"));
    }

    [Theory]
    [InlineData(1, "CS")]
    [InlineData(5, "ice_world")]
    [InlineData(6, "AWP_Map")]
    public void PlayLoadsTheMapsSceneOnceALevelIsChosen(int map, string scene)
    {
        // With panelID 1 the first Play click does not start a game; it only brings up the map
        // panel.
        MyDefine.panelID = 1;
        OpenMenu();
        Click("BPlay");
        Host.Step();
        Assert.Equal("menu", Host.scene);
        Assert.True(Find("MapPanel").activeSelf);

        MyDefine.mapID = map;
        MyDefine.nowLevel = 1;
        Host.Run(0.5f);
        // Once a map and level are set, Play turns on the loading label at once, and the map's
        // scene loads on the next frame.
        Click("BPlay");
        Assert.True(Find("LabelLoading").GetComponent<UILabel>().enabled);
        Host.Step();
        Assert.Equal(scene, Host.scene);
    }

    [Fact]
    public void NextPageWrapsBothWays()
    {
        // Three pages with two NextPage scripts: one moves forward, and the other, with pageUp
        // false, moves back.
        GameObject[] pages = { Scenes.Make("P0", null), Scenes.Make("P1", null), Scenes.Make("P2", null) };
        NextPage next = Scenes.Make("Next", null, typeof(NextPage)).GetComponent<NextPage>();
        NextPage back = Scenes.Make("Back", null, typeof(NextPage)).GetComponent<NextPage>();
        next.pages = back.pages = pages;
        back.pageUp = false;
        Host.Step();
        // The first Back click leaves exactly one page active, and its index becomes the starting
        // point.
        Click("Back");
        int shown = System.Array.FindIndex(pages, p => p.activeSelf);
        // Three forward clicks on three pages go all the way round to the same page.
        for (int i = 0; i < 3; i++)
            next.SendMessage("OnClick");
        Assert.True(pages[shown].activeSelf);
        Click("Next");
        Assert.True(pages[(shown + 1) % 3].activeSelf);
        Assert.Single(pages, p => p.activeSelf);
        // From shown+1, two Back clicks land on shown-1, which wraps to (shown+2) % 3. With shown
        // 0 that is page 2.
        Click("Back");
        Click("Back");
        Assert.True(pages[(shown + 2) % 3].activeSelf);
    }

    [Fact]
    public void SettingsLoadShowSaveAndReset()
    {
        PlayerPrefs.SetFloat("LValue", 0.2f);
        PlayerPrefs.SetFloat("Volum", 0.6f);
        UISlider l = Scenes.Make("LSlider", null, typeof(UISlider), typeof(Slider)).GetComponent<UISlider>();
        // No RValue pref is set, so this slider starts at its 0.5 default while the other two load
        // 0.2 and 0.6.
        UISlider r = Scenes.Make("RSlide", null, typeof(UISlider), typeof(Slider)).GetComponent<UISlider>();
        UISlider volume = Scenes.Make("VolumeSlider", null, typeof(UISlider), typeof(Slider)).GetComponent<UISlider>();
        Assert.Equal(new[] { 0.2f, 0.5f, 0.6f }, new[] { l.sliderValue, r.sliderValue, volume.sliderValue });

        UILabel rValue = Scenes.Make("RValue", null, typeof(UILabel), typeof(RSensitivityValue)).GetComponent<UILabel>();
        Host.Step();
        Assert.Equal("0.5", rValue.text);
        // The label keeps one decimal place, showing "0.7", while the pref stores the full 0.75.
        rValue.SendMessage("OnSliderChange", 0.75f);
        Assert.Equal(("0.7", 0.75f), (rValue.text, PlayerPrefs.GetFloat("RValue")));

        Reset reset = Scenes.Make("Reset", null, typeof(UIButtonSound), typeof(Reset)).GetComponent<Reset>();
        reset.lSlider = l;
        reset.rSlider = r;
        reset.volumeSlider = volume;
        reset.rValue = rValue;
        // The left and volume value labels share one label object; only the right one is checked.
        reset.lValue = reset.volumeValue = Scenes.Make("Value", null, typeof(UILabel)).GetComponent<UILabel>();
        // Reset writes the defaults 0.5, 0.5 and 1 to both the prefs and the sliders, and
        // refreshes the right label.
        Click("Reset");
        Assert.Equal(new[] { 0.5f, 0.5f, 1f }, new[] { PlayerPrefs.GetFloat("LValue"), PlayerPrefs.GetFloat("RValue"), PlayerPrefs.GetFloat("Volum") });
        Assert.Equal(new[] { 0.5f, 0.5f, 1f }, new[] { l.sliderValue, r.sliderValue, volume.sliderValue });
        Assert.Equal("0.5", rValue.text);
    }

    // The shop's layout: the notice and money label three levels above each gun button.
    static GameObject Shop(int money, int gunType)
    {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("gunType", gunType);
        GameObject shop = Scenes.Make("Shop", null);
        Scenes.Make("Notice", shop, typeof(UILabel), typeof(Notice));
        Scenes.Make("money", shop, typeof(UILabel), typeof(Money));
        GameObject grid = Scenes.Make("Grid", Scenes.Make("List", shop));
        // Notice and money are children of Shop, while each Gun button sits under Shop/List/Grid.
        for (int gun = 1; gun <= 4; gun++)
            Scenes.Make("Gun" + gun, grid, typeof(BuyGuns));
        Host.Step();
        return shop;
    }

    static string Notice() { return Find("Notice").GetComponent<UILabel>().text; }

    [Fact]
    public void GunShopBuysWithMoneyAndSaysSo()
    {
        Shop(6000, 0);
        Assert.Equal("6000", Find("money").GetComponent<UILabel>().text);
        Click("Gun2");
        // Gun2 costs 5000 (6000 to 1000), and its bit value 2 is ORed into gunType (0 to 2).
        Assert.Equal(("You get W066", 1000, 2), (Notice(), PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("gunType")));
        Assert.Equal("1000", Find("money").GetComponent<UILabel>().text);
        // The notice is still on at 0.9 s and off by 1.1 s, so it hides somewhere between the two.
        Host.Run(0.9f);
        Assert.True(Find("Notice").GetComponent<UILabel>().enabled);
        Host.Run(0.2f);
        Assert.False(Find("Notice").GetComponent<UILabel>().enabled);
    }

    [Fact]
    public void GunShopReadsOwnedBitsAndRefusesShortMoney()
    {
        // gunType 5 has bits 1 and 4 set, so Gun1 and Gun3 count as owned.
        Shop(8000, 5);
        Click("Gun1");
        Assert.Equal("You already have the gun!", Notice());
        Click("Gun3");
        Assert.Equal("You already have the gun!", Notice());
        // Gun4 is refused with 8000, so it costs more than that.
        Click("Gun4");
        Assert.Equal("NO Enough money!", Notice());
        Click("Gun2");
        // Buying Gun2 takes 5000 (8000 to 3000) and adds bit 2, so 5 becomes 7, after which Gun2
        // also reads as owned.
        Assert.Equal(("You get W066", 3000, 7), (Notice(), PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("gunType")));
        Click("Gun2");
        Assert.Equal("You already have the gun!", Notice());
    }

    [Fact]
    public void RankShowsBestScoresSignsInThenPostsEachMapToItsBoard()
    {
        // Score pref keys in map order; each map is given a score of map × 100.
        string[] keys = { "total1", "total2", "total3", "scoreMapThree", "scoreMapFour", "scoreMapSix" };
        System.Type[] scores = { typeof(ScoreMap1), typeof(ScoreMap2), typeof(ScoreMap3), typeof(ScoreMap4), typeof(ScoreMap5), typeof(ScoreMap6) };
        System.Type[] ranks = { typeof(rank1), typeof(rank2), typeof(rank3), typeof(rank4), typeof(rank5), typeof(rank6) };
        UILabel signIn = Scenes.Make("Authenticate", null, typeof(UILabel)).GetComponent<UILabel>();
        for (int map = 1; map <= 6; map++)
        {
            PlayerPrefs.SetInt(keys[map - 1], map * 100);
            Scenes.Make("ScoreMap" + map, null, typeof(UILabel), scores[map - 1]);
            dynamic rank = Scenes.Make("rank" + map, null, typeof(UIButtonSound)).AddComponent(ranks[map - 1]);
            rank.authenticateLabel = signIn;
        }
        Host.Step();
        Assert.Equal("600", Find("ScoreMap6").GetComponent<UILabel>().text);
        // The first rank click only signs in and posts nothing.
        Click("rank3");
        Assert.Equal("Authenticated", signIn.text);
        Assert.Empty(Host.scores);
        for (int map = 1; map <= 6; map++)
        {
            Click("rank" + map);
            // After signing in, each rank button posts its map's score to the board whose id ends
            // in that map number.
            Assert.Equal(map * 100, Host.scores["YOUR_LEADERBOARD_ID_" + map]);
        }
    }
}
