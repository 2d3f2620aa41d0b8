/*
 * Registers a builder with Host for each scene name, and each builder makes in code the
 * GameObjects, names, tags, parents and components that the scripts look up, setting their public
 * fields directly. Make is the base of every builder: Hidden makes its object inactive, and Button
 * adds a "Background" sprite child. The game builder also makes prefabs (tracer, enemy, coin
 * label) that are only copied later, and it wires the Level to the enemy prefab, the spawn points
 * and the HUD. Register must run before Host.Load, because a scene name with no builder loads
 * empty.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes the scripts load, built in code with the objects, names, tags and components that
/// their scripts look up (Unity's scene files are not here).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Scene("Copyright", () => Make("CopyrightPanel", null, typeof(CopyrightPanel)));
        Host.Scene("Welcome", Welcome);
        Host.Scene("menu", Menu);
        // The three game maps share one builder, so each one gets the same player, enemy prefab
        // and HUD.
        foreach (string game in new[] { "CS", "ice_world", "AWP_Map" })
            Host.Scene(game, Game);
    }

    /// <summary>
    /// Each AddComponent wakes its component at once while the object is in a scene, so an Awake
    /// sees only the components added before it and none of the fields the caller sets afterwards.
    /// Those fields are in place before the first Step, which is when Start runs.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name);
        // The parent setter keeps the world position, so a child made under a parent at (0, 0, 5)
        // would start at local (0, 0, -5). Every parent here is still at the origin, so each child
        // starts at local zero.
        go.transform.parent = parent?.transform;
        foreach (Type type in components)
            go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// An inactive object is skipped by Find and by tag lookups, and its components get no Start or
    /// Update until it is shown. Its components are added while it is still active.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        go.SetActive(false);
        return go;
    }

    // A button whose "Background" child sprite shows its state.
    static GameObject Button(string name, GameObject parent, params Type[] components)
    {
        GameObject button = Make(name, parent, components);
        Make("Background", button, typeof(UISprite));
        return button;
    }

    public static void Welcome()
    {
        Make("Welcome", null, typeof(Welcome));
        Make("SceneMusic", null, typeof(AudioSource), typeof(SceneMusic));
        Make("Ads", null, typeof(Ads));
        Make("MyAds", null, typeof(MyAds));
        GameObject ui = Make("UI", null, typeof(AudioSource));
        // WelcomUI wakes before its panels exist, and they are assigned right after, still before
        // any Start.
        WelcomUI welcome = ui.AddComponent<WelcomUI>();
        welcome.logoPanel = Hidden("LogoPanel", ui);
        welcome.exitPanel = Hidden("ExitPanel", ui);
    }

    public static void Menu()
    {
        GameObject background = Make("BackGround", null);
        GameObject mapPanel = Make("MapPanel", background);
        background.AddComponent<DealButtons>().panels = new[] { mapPanel, Make("SettingPanel", background), Make("MorePanel", background), Make("RankPanel", background) };
        foreach (string tab in new[] { "BBack", "BRank", "BMap", "BPlay", "BSetting", "BMore" })
            Button(tab, null, typeof(UIButtonSound), typeof(MenuSceneButtons));
        var pages = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Make adds the UILabel before Prefab marks the page, so that label wakes once on the
            // original. For i = 1 the text is "levels 16-30".
            pages[i] = Host.Prefab(Make("LevelPage" + (i + 1), null, typeof(UILabel)));
            pages[i].GetComponent<UILabel>().text = "levels " + (i * 15 + 1) + "-" + (i * 15 + 15);
        }
        // BMap1 to BMap6 are distinct from the root tab named BMap. All six share one pages array,
        // so a change to it reaches every button.
        for (int map = 1; map <= 6; map++)
        {
            GameObject button = Make("BMap" + map, mapPanel);
            Make("Selected", button, typeof(UISprite)).GetComponent<UISprite>().enabled = false;
            button.AddComponent<MapPanelButtons>().blocksList = pages;
        }
        Button("BNext", mapPanel, typeof(BoxCollider), typeof(ButtonDownUp));
        Button("BPrev", mapPanel, typeof(BoxCollider), typeof(ButtonDownUp));
        Make("LabelLoading", null, typeof(UILabel)).GetComponent<UILabel>().enabled = false;
    }

    public static void Game()
    {
        GameObject player = Make("Player", null);
        player.tag = "Player";
        // Indexes 0 and 1 sit at x 0, and indexes 2, 3 and 4 get x = (i - 1) * 2, that is 2, 4 and
        // 6, all at y 1 under the player.
        string[] targets = { "theTarget", "theTarget1", "thenullTarget1", "thenullTarget2", "thenullTarget3" };
        for (int i = 0; i < targets.Length; i++)
            Make(targets[i], player).transform.localPosition = new Vector3(i < 2 ? 0 : (i - 1) * 2, 1, 0);
        GameObject aim = Make("MyAim", player, typeof(MyAim));
        aim.tag = "MyAim";
        aim.GetComponent<MyAim>().scopeView = Hidden("ScopeView", aim);
        Make("AWP", player, typeof(AWPFireEnd));
        // x = i * 4 - 6 puts Target1, 2, 5 and 6 at -6, -2, 2 and 6, all at z 12.
        for (int i = 0; i < 4; i++)
            Make("Target" + new[] { 1, 2, 5, 6 }[i], null).transform.position = new Vector3(i * 4 - 6, 0, 12);

        GameObject tracer = Host.Prefab(Make("Tracer", null, typeof(Rigidbody), typeof(Bullet)));
        // Prefab is set before the enemy gets its children or components, so nothing in its tree
        // wakes here. Each copy made by Instantiate wakes its own components instead.
        GameObject enemy = Host.Prefab(Make("Enemy", null));
        enemy.tag = "Enemy";
        Make("LifeBarPos", enemy).transform.localPosition = new Vector3(0, 2, 0);
        GameObject muzzle = Make("FirePos", enemy);
        muzzle.transform.localPosition = new Vector3(0, 1.5f, 0.5f);
        GameObject flash = Make("GunEffect", muzzle, typeof(MeshRenderer), typeof(EnemyGunEffect));
        foreach (Type type in new[] { typeof(UnityEngine.AI.NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(EnemyDamageReceiver), typeof(EnemyFire) })
            enemy.AddComponent(type);
        // These fields point into the enemy's own tree, so Instantiate repoints each copy's fire,
        // shootPos, theFirePositionTransform and shootEffect at that copy's parts. The tracer is
        // outside the tree, so every copy keeps the shared tracer prefab.
        EnemyShoot shoot = enemy.AddComponent<EnemyShoot>();
        shoot.fire = enemy.GetComponent<EnemyFire>();
        shoot.tracer = tracer;
        shoot.shootPos = muzzle.transform;
        Enemy ai = enemy.AddComponent<Enemy>();
        ai.theFirePositionTransform = muzzle.transform;
        ai.shootEffect = flash;

        GameObject hud = Make("HUD", null);
        Level level = Make("Level", null, typeof(Level)).GetComponent<Level>();
        level.gameObject.tag = "Level";
        level.enemy = enemy;
        level.enemyPoints = new[] { Make("EnemyPoint1", null).transform, Make("EnemyPoint2", null).transform };
        level.enemyPoints[0].position = new Vector3(-5, 0, 15);
        level.enemyPoints[1].position = new Vector3(5, 0, 15);
        level.scoreLabel = Make("Score", hud, typeof(UILabel)).GetComponent<UILabel>();
        // LifeBar and BuyPanel start inactive, so lookups skip them until they are shown.
        level.lifeBar = Hidden("LifeBar", hud, typeof(UISlider)).GetComponent<UISlider>();
        level.buyPanel = Hidden("BuyPanel", hud);
        Make("ScoreLabel", hud, typeof(ScoreLabel)).GetComponent<ScoreLabel>().coinLabel =
            Host.Prefab(Make("CoinLabel", null, typeof(UILabel), typeof(CoinLabel)));
    }
}
