/*
 * Drives the game scene frame by frame through Host. Play sets the map and level, loads "CS" at
 * once, adds a receiver to the Player that records damage and game-over messages, and steps two
 * frames so the Level's first enemy exists. Each test then sends messages straight to objects and
 * steps or runs frames. It then checks the Level, the enemy's components, the HUD and PlayerPrefs.
 * Positions are compared as one-decimal strings from Vector3.ToString.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GameTests : World
{
    // What reaches the player's scripts, which are not in this code.
    class PlayerReceiver : MonoBehaviour
    {
        /// <summary>
        /// Host finds message methods of any access, so these private methods receive SendMessage
        /// calls, and damage adds up every hit.
        /// </summary>
        public float damage;
        public int gameOvers;
        void ApplyDamage(float damage) { this.damage += damage; }
        void GameOver() { gameOvers++; }
    }

    PlayerReceiver player;

    // Loads a game scene whose Level spawns `enemies` enemies, one a second, the first at once.
    GameObject Play(int map, int level, int enemies = 1)
    {
        // Host.Load builds the scene at once, so these values are in place before the first Step
        // runs any Start.
        MyDefine.mapID = map;
        MyDefine.nowLevel = level;
        Host.Load("CS");
        player = GameObject.FindGameObjectWithTag("Player").AddComponent<PlayerReceiver>();
        Level.theLevel.enemyNum = enemies;
        Level.theLevel.spawnTime = 0;
        Host.Step();
        Level.theLevel.spawnTime = 1;
        Host.Step();
        // Copies are appended to Host's object list and the prefab itself is skipped, so with
        // several enemies this returns the first one spawned.
        return GameObject.FindGameObjectWithTag("Enemy");
    }

    // Holds the enemy still at distance z in front of the player, turned yaw degrees off facing it.
    static void Face(GameObject enemy, float z, float yaw = 0)
    {
        // Yaw 180 turns forward to (0, 0, -1), toward the player at the origin, and the Step after
        // it lets the scripts see the new pose.
        enemy.GetComponent<NavMeshAgent>().Stop();
        enemy.transform.position = new Vector3(0, 0, z);
        enemy.transform.eulerAngles = new Vector3(0, 180 + yaw, 0);
        Host.Step();
    }

    /// <summary>
    /// Transform.Find looks only at direct children, so the path is walked one level at a time.
    /// </summary>
    static bool Flashing(GameObject enemy) { return enemy.transform.Find("FirePos").Find("GunEffect").GetComponent<MeshRenderer>().enabled; }

    [Fact]
    public void LevelSpawnsItsEnemiesOverTimeAndEachSetsItselfUp()
    {
        GameObject first = Play(1, 1, 2);
        Assert.Equal(1, Enemy.enemyNumNow);
        Assert.False(Level.theLevel.isEnemyAllAppear);
        Assert.Equal(new Vector3(-5, 0, 15).ToString(), Level.theLevel.enemyPoints[0].position.ToString());
        // It heads for one of the cover points Target1, 2, 5 and 6.
        Vector3 cover = first.GetComponent<NavMeshAgent>().destination;
        // These are the Target positions built in the scene, x = -6, -2, 2 and 6 at z 12.
        Assert.Contains(cover.ToString(), new[] { "(-6.0, 0.0, 12.0)", "(-2.0, 0.0, 12.0)", "(2.0, 0.0, 12.0)", "(6.0, 0.0, 12.0)" });
        // 1.1 s at the default 0.02 s frame passes the one-second spawn interval.
        Host.Run(1.1f);
        Assert.Equal(2, Enemy.enemyNumNow);
        Assert.True(Level.theLevel.isEnemyAllAppear);
        Host.Run(2);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        // These are the same values as the first row of the difficulty theory, level 1 on map 1.
        Assert.Equal((9, 60f), (first.GetComponent<EnemyShoot>().hitPercentage, first.GetComponent<EnemyDamageReceiver>().hitPoints));
    }

    [Theory]
    [InlineData(1, 1, 9, 10, 60)]
    [InlineData(5, 1, 14, 14, 84)]
    [InlineData(10, 4, 19, 8, 99)]
    [InlineData(35, 1, 37, 18, 135)]
    [InlineData(45, 6, 53, 10, 174)]
    public void DifficultyFollowsTheLevelsBandAndMaps4To6HalveDamage(int level, int map, int hit, int damage, int hitPoints)
    {
        // Each row gives the level, the map, the expected hit percentage, one hit's damage and the
        // hit points. With the hit chance at 100 the single Attack hits, so player.damage holds
        // exactly one hit.
        GameObject enemy = Play(map, level);
        EnemyShoot shoot = enemy.GetComponent<EnemyShoot>();
        Assert.Equal((hit, (float)hitPoints), (shoot.hitPercentage, enemy.GetComponent<EnemyDamageReceiver>().hitPoints));
        shoot.SetHitPercentage(100);
        shoot.Attack(true);
        Assert.Equal(damage, player.damage);
    }

    [Fact]
    public void EnemyTakesCoverCrouchesChasesDodgesStandsAndStartsAgain()
    {
        GameObject enemy = Play(1, 1);
        Animator animator = enemy.GetComponent<Animator>();
        NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
        var phases = new List<string> { "cover" };
        bool shot = false, turnedLeft = false, turnedRight = false, chased = false;
        // The loop runs at most 2000 frames of 0.05 s, which is 100 s of game time, and ends once
        // eight phases are seen.
        for (int i = 0; i < 2000 && phases.Count < 8; i++)
        {
            float yaw = enemy.transform.eulerAngles.y;
            Host.Step(0.05f);
            shot |= animator.GetBool("shoot");
            // Speed 0.4 means a dodge. A stopped agent crouches or stands according to isCrouch. A
            // moving agent chases when its stopping distance is 8 and heads for cover otherwise.
            string phase = animator.GetFloat("speed") == 0.4f ? "dodge" : agent.isStopped ? (animator.GetBool("isCrouch") ? "crouch" : "stand") : agent.stoppingDistance == 8 ? "chase" : "cover";
            // After a crouch or a stand the agent walks again.
            chased |= phase == "chase" && agent.desiredVelocity.magnitude > 0;
            if (phase == "dodge")
            {
                // The yaw change is folded into -180 to 180, so going from 350 to 10 gives ((10 -
                // 350) % 360 + 540) % 360 - 180 = 20, a left turn. A change of a degree or less
                // counts as neither.
                float turn = ((enemy.transform.eulerAngles.y - yaw) % 360 + 540) % 360 - 180;
                turnedLeft |= turn > 1;
                turnedRight |= turn < -1;
            }
            // Only changes are recorded, so a phase that lasts many frames counts once.
            if (phase != phases[phases.Count - 1])
                phases.Add(phase);
        }
        // The stand phase stops the enemy a frame before it crouches.
        Assert.Equal(new[] { "cover", "crouch", "chase", "dodge", "stand", "crouch", "stand", "cover" }, phases);
        Assert.True(turnedLeft && turnedRight);
        Assert.True(shot && chased);
    }

    [Theory]
    [InlineData(10, 0, true)]
    [InlineData(10, 9, true)]
    [InlineData(10, 12, false)]
    [InlineData(10, 180, false)]
    [InlineData(25, 0, false)]
    public void EnemySeesThePlayerOnlyInRangeAndAngle(float distance, float yaw, bool seen)
    {
        GameObject enemy = Play(1, 1);
        // The rows put the edge of view between 9 and 12 degrees and the edge of range between 10
        // and 25 units, and the gun flash shows whether a shot was taken.
        Face(enemy, distance, yaw);
        enemy.SendMessage("ShootTrue");
        Assert.Equal(seen, Flashing(enemy));
    }

    [Fact]
    public void ShootEventsFireTracersThatHitTheMarkedPlayerAndFlashTheGun()
    {
        GameObject enemy = Play(1, 1);
        enemy.GetComponent<EnemyShoot>().SetHitPercentage(100);
        Face(enemy, 10);
        enemy.SendMessage("ShootTrue");
        Assert.Equal(10, player.damage);
        Transform tracer = Find("Tracer(Clone)").transform;
        // FirePos sits at local (0, 1.5, 0.5), and positions here add the parents' positions
        // without their rotation. So the enemy at z 10 puts the muzzle at (0, 1.5, 10.5), although
        // the enemy is turned 180 degrees.
        Assert.Equal("(0.0, 1.5, 10.5)", tracer.position.ToString());
        Host.Step(0.05f);
        Assert.True(tracer.position.z < 10.5f);
        Assert.True(Flashing(enemy));
        Host.Run(0.1f);
        Assert.False(Flashing(enemy));

        // A shot the animation marks as a miss deals nothing; a tracer ends on a collision or
        // after 5 s.
        enemy.SendMessage("ShootFalse");
        Assert.Equal(10, player.damage);
        // There is no physics here, so the collision is sent as a message.
        Find("Tracer(Clone)").SendMessage("OnCollisionEnter", new Collision());
        Host.Step();
        Assert.NotNull(Find("Tracer(Clone)"));
        Host.Run(5);
        Assert.Null(Find("Tracer(Clone)"));
    }

    [Fact]
    public void HitChanceBoundsAndAimAtTheNewestSample()
    {
        GameObject enemy = Play(1, 1);
        EnemyShoot shoot = enemy.GetComponent<EnemyShoot>();
        shoot.SetHitPercentage(0);
        for (int i = 0; i < 50; i++)
            shoot.Attack(true);
        Assert.Equal(0, player.damage);
        // With no chance to hit, the aim lands on one of thenullTarget1 to 3, built at (2, 1, 0),
        // (4, 1, 0) and (6, 1, 0) under the player.
        Assert.Contains((shoot.SprayDirection(false) + shoot.shootPos.position).ToString(), new[] { "(2.0, 1.0, 0.0)", "(4.0, 1.0, 0.0)", "(6.0, 1.0, 0.0)" });
        shoot.SetHitPercentage(100);
        for (int i = 0; i < 50; i++)
            shoot.Attack(true);
        // 50 hits of 10 each make 500.
        Assert.Equal(500, player.damage);

        Transform target = player.transform;
        target.position = new Vector3(3, 0, 0);
        Host.Run(0.6f);
        target.position = new Vector3(9, 0, 0);
        // theTarget sits at local (0, 1, 0), so the sample taken with the player at (3, 0, 0) is
        // (3, 1, 0). The move to (9, 0, 0) comes after the last frame, so no sample sees it.
        Assert.Equal(new Vector3(3, 1, 0).ToString(), (shoot.SprayDirection(true) + shoot.shootPos.position).ToString());
    }

    [Fact]
    public void ShotsHurtThenKillTheLastEnemyWhichEndsTheLevel()
    {
        GameObject enemy = Play(1, 1);
        Enemy ai = enemy.GetComponent<Enemy>();
        // The sound is set on the spawned copy before the damage, so the first hit plays it.
        ai.hitSound = new AudioClip();
        enemy.SendMessage("ApplyDamage", 30f);
        Assert.Equal(new[] { ai.hitSound }, enemy.GetComponent<AudioSource>().played);
        UISlider lifeBar = Level.theLevel.lifeBar;
        Assert.True(lifeBar.gameObject.activeSelf);
        Assert.Equal(enemy.transform.Find("LifeBarPos").position.ToString(), lifeBar.transform.position.ToString());
        // 30 taken of 101 leaves 1 - 30/101 = 0.7030 to four places.
        Assert.Equal(1 - 30f / 101, lifeBar.sliderValue, 4);

        enemy.SendMessage("ApplyDamage", 40f);
        enemy.SendMessage("ApplyDamage", 40f);
        // 30 + 40 + 40 = 110 damage in all, and the kill's 100 shows in the HUD and in the money.
        Assert.Equal(("100", 100), (Level.theLevel.scoreLabel.text, PlayerPrefs.GetInt("money")));
        Assert.Contains(true, new[] { "leftDie", "rightDie", "frontDie", "backDie" }.Select(enemy.GetComponent<Animator>().GetBool));
        Assert.True(MyDefine.isStoped && Level.theLevel.isLevelUp);
        Assert.Equal((1, 2), (player.gameOvers, PlayerPrefs.GetInt("blockIDMap1")));
        Host.Step();
        // The floating label is found only after a frame, and it is gone within 5 s.
        Assert.Equal("+100$", Find("l1").GetComponent<UILabel>().text);
        Host.Run(5);
        Assert.Null(Find("l1"));
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
    }

    [Fact]
    public void AHeavyKillScores150()
    {
        // With two enemies set, this kill does not end the level, so the game is not stopped.
        Play(1, 1, 2).SendMessage("ApplyDamage", 1001f);
        Host.Step();
        Assert.Equal(("150", "+150$"), (Level.theLevel.scoreLabel.text, Find("l3").GetComponent<UILabel>().text));
        Assert.False(MyDefine.isStoped);
    }

    [Theory]
    [InlineData(1, 3, 5, 5)]
    [InlineData(2, 45, 45, 45)]
    [InlineData(4, 7, 7, 7)]
    public void LevelUpUnlocksOnlyTheNewestLevelUpTo45AndMaps4To6OfferGuns(int map, int level, int saved, int unlocked)
    {
        // Each row gives the map, the level played, the saved unlock and the expected unlock.
        // Playing level 3 leaves a saved 5 as it is, and level 45 stays at 45.
        PlayerPrefs.SetInt("blockIDMap" + map, saved);
        Play(map, level).SendMessage("ApplyDamage", 500f);
        Assert.Equal(unlocked, PlayerPrefs.GetInt("blockIDMap" + map));
        Assert.Equal(map > 3, Level.theLevel.buyPanel.activeSelf);
        Assert.Equal(map < 4, MyDefine.isStoped);
    }

    [Fact]
    public void ScoreAddsToTheHudTheMoneyAndTheMapsBest()
    {
        PlayerPrefs.SetInt("money", 50);
        PlayerPrefs.SetInt("scoreMapFour", 150);
        Play(5, 1);
        Level.theLevel.AddScore(100);
        // Money goes from 50 to 150, but a score of 100 does not beat the best of 150.
        Assert.Equal(("100", 150, 150), (Level.theLevel.scoreLabel.text, PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("scoreMapFour")));
        Level.theLevel.AddScore(100);
        // A total of 200 beats 150, so the best becomes 200 and money reaches 250.
        Assert.Equal(("200", 250, 200), (Level.theLevel.scoreLabel.text, PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("scoreMapFour")));
    }

    [Fact]
    public void FiringDropsTheScopeOnlyInAimMode()
    {
        Play(3, 1);
        MyAim aim = GameObject.FindGameObjectWithTag("MyAim").GetComponent<MyAim>();
        aim.scopeView.SetActive(true);
        // Outside aim mode the scope stays up.
        Find("AWP").SendMessage("FireStart");
        Assert.True(aim.scopeView.activeSelf);
        aim.isInAimMode = true;
        Find("AWP").SendMessage("FireStart");
        Assert.False(aim.scopeView.activeSelf);
        Find("AWP").SendMessage("FireEnd");
        Assert.True(aim.scopeView.activeSelf && aim.isInAimMode);
    }
}
