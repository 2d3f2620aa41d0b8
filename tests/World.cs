using UnityEngine;
using Xunit;

// The stand-in's world is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty world with the example's scenes registered and the shared state
/// as at launch.
/// </summary>
public abstract class World
{
    protected World()
    {
        Host.Reset();
        Scenes.Register();
        MyDefine.volumn = 1;
        MyDefine.isStoped = MyDefine.sceneMusicOn = MyDefine.menuPanelIsMoving = false;
        MyDefine.panelID = MyDefine.mapID = MyDefine.nowLevel = 0;
        ButtonDownUp.blocksListID = 0;
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static void Click(string name) { Find(name).SendMessage("OnClick"); }
}
