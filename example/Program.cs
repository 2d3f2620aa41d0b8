/*
 * Drives the game's scenes from a console as a scripted run. It registers and loads scenes through
 * Host, sends the UI messages that a player's taps would, and advances time with Host.Step and
 * Host.Run, printing state after each stage. The menu picks map 1 and starts it. The loop then
 * plays the level by hand, firing enemy shots and damaging enemies until Level reports the level
 * up, and finally Welcome is loaded again.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part for one path: copyright -> Welcome -> Play -> menu -> map 1 -> Play -> CS,
/// where the enemies fight until the level is up, then back to Welcome.
/// </summary>
public static class Program
{
    /// <summary>
    /// Prints one status line, reading money and the map 1 level from PlayerPrefs with 0 and 1 as
    /// the defaults when a key is unset.
    /// </summary>
    static void Show(string step)
    {
        Console.WriteLine("== " + step + " | scene " + Host.scene + " | money " + PlayerPrefs.GetInt("money", 0)
            + " | map 1 level " + PlayerPrefs.GetInt("blockIDMap1", 1) + " | opened " + string.Join(", ", Host.urls));
    }

    static string Sprite(string button)
    {
        return GameObject.Find(button).transform.Find("Background").GetComponent<UISprite>().spriteName;
    }

    public static void Main()
    {
        Scenes.Register();
        Host.Load("Copyright");
        Show("copyright panel");

        // The panel's animation ends.
        GameObject.Find("CopyrightPanel").SendMessage("CopyrightPanelOver");
        Host.Step();
        Show("welcome, first launch");
        Host.Run(2.1f);
        Console.WriteLine("banner showing: " + Ads.instance.isBannerShowing + ", logo panel: " + GameObject.Find("UI").transform.Find("LogoPanel").gameObject.activeSelf);

        GameObject.Find("UI").SendMessage("OnClickRateBtn");
        GameObject.Find("UI").SendMessage("OnClickPlayBtn");
        Host.Run(0.5f);
        Show("menu");
        Console.WriteLine("map tab sprite: " + Sprite("BMap") + ", panel open: " + GameObject.Find("MapPanel").activeSelf);

        GameObject.Find("BMap1").SendMessage("OnClick");
        Host.Run(0.1f);
        Console.WriteLine("map 1 selected: " + GameObject.Find("BMap1").transform.Find("Selected").GetComponent<UISprite>().enabled
            + ", level " + MyDefine.nowLevel + ", page shown: " + GameObject.Find("blocksToSelect").GetComponent<UILabel>().text
            + ", next visible: " + GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled);

        GameObject.Find("BPlay").SendMessage("OnClick");
        Console.WriteLine("loading label: " + GameObject.Find("LabelLoading").GetComponent<UILabel>().enabled);
        Host.Step();
        Show("game");
        // Three enemies one second apart. Level.Update adds up time until it reaches spawnTime,
        // spawns one enemy and starts counting again, and sets isEnemyAllAppear after the third
        // spawn, so no more come.
        Level.theLevel.enemyNum = 3;
        Level.theLevel.spawnTime = 1;

        // Enemies spawn on the second; half-way between, the shooting enemies' animations fire and
        // the player's weapon hits each living enemy once.
        int shots = 0;
        // The 120-second cap ends the run even if the level never finishes.
        while (!Level.theLevel.isLevelUp && Time.time < 120)
        {
            Host.Run(0.5f);
            // Only enemies still above zero hit points are handled, so dead ones neither shoot nor
            // take damage.
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Where(e => e.GetComponent<EnemyDamageReceiver>().hitPoints > 0))
            {
                if (enemy.GetComponent<Animator>().GetBool("shoot"))
                {
                    enemy.SendMessage("ShootTrue");
                    shots++;
                }
                enemy.SendMessage("ApplyDamage", 5f);
            }
            Host.Run(0.5f);
            Console.WriteLine("t " + Time.time.ToString("0") + "s: enemies alive " + Enemy.enemyNumNow + ", enemy shots " + shots + ", score " + Level.theLevel.scoreLabel.text
                + ", life bar " + Level.theLevel.lifeBar.sliderValue.ToString("0.00"));
        }
        // For map 1, AddScore stores the best score under bestScoreKeys[0], which is total1.
        Show("level up: " + Level.theLevel.isLevelUp + ", paused: " + MyDefine.isStoped + ", best map 1 score " + PlayerPrefs.GetInt("total1", 0));

        // The player's game-over screen (not in these scripts) goes back to Welcome.
        Application.LoadLevel("Welcome");
        Host.Step();
        Host.Step();
        Show("welcome again, paused: " + MyDefine.isStoped);
    }
}
