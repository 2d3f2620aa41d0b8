/*
 * Enemy soldier that repeats a timed cycle measured by theEnemyTime: run to cover, crouch and
 * reload, chase the player, sidestep, then stand and fire, before choosing new cover and starting
 * over. SetEnemy scales difficulty from the current level. Shooting starts an animator state,
 * while ShootTrue and ShootFalse send Attack to sibling components. Hit and Die handle damage and
 * death, and the static enemyNumNow decides when the wave ends.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Turn rate in degrees per second used by RotateTo.
    /// </summary>
    public int mRotSpeed = 90;
    /// <summary>
    /// viewAngle is the full cone width; CanSeeTarget accepts half of it on each side. SetEnemy
    /// overwrites both this and viewRange.
    /// </summary>
    public float viewAngle;
    public float viewRange;
    public float hearRange;
    /// <summary>
    /// Minimum seconds between Shoot calls; theFireTime counts up to it and is reset after each
    /// shot.
    /// </summary>
    public float OneShootTime = 1.0f;
    public LayerMask blocksVision;

    //自身的参数
    Transform mTransform;
    /// <summary>
    /// Aim point on the player used for distance, turning, line of sight and chasing; theTarget1 is
    /// used only for the view-angle check.
    /// </summary>
    Transform thePlayerTransform;
    Transform theTarget1Transfrom;
    UnityEngine.AI.NavMeshAgent mAgent;
    Animator mAnimator;
    AnimatorStateInfo stateInfo;
    AnimatorStateInfo stateInforNext;
    /// <summary>
    /// Placeholder until Start copies fullLife here; Hit subtracts from it.
    /// </summary>
    private float life = 100;


    public Transform theFirePositionTransform;
    float theFireTime;
    /// <summary>
    /// Phase boundaries, all measured on the theEnemyTime clock of the current cycle.
    /// </summary>
    float findOtherTime;
    float crouchTime;
    float findPlayerTime;
    float jumpTime;
    /// <summary>
    /// After the chase starts, holds half the sidestep length and marks where the turn direction
    /// flips.
    /// </summary>
    float jumpTimeDelay;
    float standTime;
    /// <summary>
    /// Length of the stand-and-fire phase, set by SetEnemy.
    /// </summary>
    float standTimeDelay;
    private float standCrouchTime;

    /// <summary>
    /// Within rotateDistance the enemy turns toward the player; within fireDistance it also aims
    /// and may shoot.
    /// </summary>
    int rotateDistance = 30;
    int fireDistance = 15;
    float temp;
    float dis;
    float theEnemyTime;
    /// <summary>
    /// Four cover points found by name in Start; theOther is the one the current cycle runs to.
    /// </summary>
    Transform theOther0, theOther1, theOther2, theOther3, theOther;
    int nowLevel;
    int mapID;

    //最初是否找到玩家的参数
    bool bStandFirst = true;
    bool bFindFirst = true;
    bool bFindTheOtherFirst = true;
    bool bCrouchFirst = true;
    bool bJumpFirst = true;
    bool standCrouchFirst = true;
    bool standCrouchLast = true;
    /// <summary>
    /// Agent stopping distances for the chase and for the cover run.
    /// </summary>
    int findPlayerStopDis = 8;
    int findOtherStopDis = 1;
    public AudioClip dieSound;
    public AudioClip hitSound;
    bool isDie;
    /// <summary>
    /// Shared by every Enemy. Die decrements it, and the wave ends when it reaches zero after all
    /// enemies have appeared.
    /// </summary>
    public static int enemyNumNow = 0;

    //属性设置
    public void SetEnemy(int wave)
    {
        // Multiplier by wave: 0–3 use 0.6, 4–7 use 0.8, 8–30 keep 0.9, 31–42 use 1, and 43 up use
        // 1.2.
        float rate,level=0.9f;
        if (wave < 4)
            level = 0.6f;
        else if (wave > 3 && wave < 8)
            level = 0.8f;
        else if (wave > 30 && wave < 43)
            level = 1f;
        else if (wave > 42)
            level = 1.2f;

        // At wave 10 (level 0.9) the hit percentage is (int)(21.5*0.9) = 19, and damage is 16, or
        // 8 when mapID is above 3.
        gameObject.GetComponent<EnemyShoot>().SetHitPercentage((int)((15 + wave * 0.65f)*level));
        // mapID must already be read from MyDefine, which Start does just before calling this.
        if(mapID>3)
            gameObject.GetComponent<EnemyShoot>().SetDamage((int)(9*level));
        else
            gameObject.GetComponent<EnemyShoot>().SetDamage((int)(18*level));

        // fullLife is not scaled but the damage receiver's hit points are: wave 10 gives fullLife
        // 110 and hitPoints 99.
        fullLife = 100 + wave;

        gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = (int)(fullLife*level);

        // Shot wait drops 0.04 per wave and floors at 0.1 from wave 13, where 0.6 - 0.52 = 0.08.
        rate = 0.6f - wave * 0.04f;
        if (rate < 0.1f)
            rate = 0.1f;
        gameObject.GetComponent<EnemyShoot>().waitTime = rate;

        // Wave 10 gives viewRange 45 and viewAngle 40, since 40.5 is truncated.
        viewRange = (int)((30 + wave * 2)*level);
        viewAngle = (int)((35 + wave)*level);

        // Drops 0.015 s per wave: 2.05 s at wave 10, reaching the 0.5 s floor at wave 114.
        OneShootTime = 2.2f - wave * 0.015f;
        if (OneShootTime < 0.5f)
            OneShootTime = 0.5f;

        // Not scaled by level: 60 at wave 10.
        rotateDistance = 30 + wave * 3;

        // Stand phase length: 9 s at wave 10, floored at 2 s from wave 34.
        rate = 12 - 0.3f*wave;
        if (rate < 2)
            rate = 2;
        standTimeDelay = rate;
    }

    // Use this for initialization
    void Start()
    {
        mTransform = gameObject.transform;
        // Both player points are child transforms looked up by name under the object tagged
        // Player.
        thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget").transform;
        theTarget1Transfrom = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget1").transform;
        mAgent = mTransform.GetComponent<UnityEngine.AI.NavMeshAgent>();
        mAnimator = GetComponent<Animator>();
        theLevel = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>();
        theLifeBarPosTransform = mTransform.Find("LifeBarPos").transform;

        theOther0 = GameObject.Find("Target2").transform;
        theOther1 = GameObject.Find("Target1").transform;
        theOther2 = GameObject.Find("Target6").transform;
        theOther3 = GameObject.Find("Target5").transform;

        // Two coin flips give each of the four cover points a one-in-four chance.
        if (Random.Range(0, 2) == 0)
        {
            if (Random.Range(0, 2) == 0)
                theOther = theOther0;
            else
                theOther = theOther1;
        }
        else
        {
            if (Random.Range(0, 2) == 0)
                theOther = theOther2;
            else
                theOther = theOther3;
        }

        mAgent.SetDestination(theOther.position);
        dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
        // Integer Random.Range excludes its upper bound, so the first cover run lasts 4 to 7
        // seconds.
        findOtherTime = Random.Range(4, 8);

        nowLevel = MyDefine.nowLevel;
        mapID = MyDefine.mapID;
        // Order matters: nowLevel and mapID must be set before SetEnemy, and life can copy
        // fullLife only after it.
        SetEnemy(nowLevel);
        life=fullLife;

        gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
    }
    private bool shootOn;
    // Update is called once per frame
    void Update()
    {
        stateInforNext = mAnimator.GetNextAnimatorStateInfo(0);

        // A shot set the shoot bool on the previous frame. It is cleared only if the animator is
        // already moving into a shooting state, while shootOn is dropped either way.
        if (shootOn)
        {
            if (stateInforNext.IsName("Base Layer.runShoot") || stateInforNext.IsName("Base Layer.walkShoot") || stateInforNext.IsName("Base Layer.crouch_shoot") || stateInforNext.IsName("Base Layer.stand_shoot"))
                mAnimator.SetBool("shoot", false);

            shootOn = false;
        }

        // A dead enemy only clears whichever death bool the animator is moving into, then skips
        // all behaviour.
        if (isDie)
        {
            if (stateInforNext.IsName("Base Layer.leftDie"))
                mAnimator.SetBool("leftDie", false);

            if (stateInforNext.IsName("Base Layer.backDie"))
                mAnimator.SetBool("backDie", false);
            
            if (stateInforNext.IsName("Base Layer.frontDie"))
                mAnimator.SetBool("frontDie", false);
            
            if (stateInforNext.IsName("Base Layer.rightDie"))
                mAnimator.SetBool("rightDie", false);

            return;
        }

        stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);

        // Nothing runs while the game is stopped or life is used up, so the cycle clock freezes
        // too.
        if (life <= 0 || MyDefine.isStoped)
            return;

        theEnemyTime += Time.deltaTime;

        // The fire timer stops at OneShootTime, so a long gap still allows only one immediate
        // shot.
        if (theFireTime < OneShootTime)
            theFireTime += Time.deltaTime;
        mAnimator.SetFloat("speed", mAgent.desiredVelocity.magnitude);

        dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
        // Runs at speed 8 when more than 20 units from the player, 4 when closer.
        if (dis > 20)
            mAgent.speed = 8;
        else
            mAgent.speed = 4;

        // Cover run. On its first frame the agent heads for theOther with stopping distance 1, and
        // the crouch phase is set to end 3 to 7 seconds after the run.
        if (theEnemyTime < findOtherTime)
        {
            if (bFindTheOtherFirst)
            {
                mAgent.SetDestination(theOther.position);
                mAgent.Resume();
                mAgent.stoppingDistance = findOtherStopDis;
                bFindTheOtherFirst = false;
                crouchTime = findOtherTime + Random.Range(3, 8);
            }
            else
            {
            }
        }
        else if (theEnemyTime < crouchTime)
        {
            // Crouch phase: stop, crouch and reload once, then set the chase end 100 s out, so the
            // chase normally ends by reaching the player.
            if (bCrouchFirst)
            {
                mAgent.Stop();

                mAnimator.SetBool("isCrouch", true);
                mAnimator.SetBool("isReload", true);

                bCrouchFirst = false;
                findPlayerTime = crouchTime+100;
            }
            else
            {
                if (dis < rotateDistance)
                    RotateTo();   //敌人转身朝向玩家

                if (dis < fireDistance)
                {
                    AimAt();

                    if (theFireTime >= OneShootTime)
                    {
                        Shoot();
                        theFireTime = 0;
                    }
                }
            }
        }
        else if (theEnemyTime < findPlayerTime)
        {
            // Chase phase: the destination is refreshed every frame to follow the player.
            mAgent.SetDestination(thePlayerTransform.position);

            if (bFindFirst)
            {
                mAgent.Resume();
                mAgent.stoppingDistance = findPlayerStopDis;
                mAnimator.SetBool("isCrouch", false);

                bFindFirst = false;

                // Sidestep lasts 0.5, 1, 1.5 or 2 s, and the halved value is where the turn flips.
                // For example, 1.5 s turns one way for 0.75 s and then back.
                jumpTimeDelay = Random.Range(1, 5)*0.5f;
                jumpTime = findPlayerTime + jumpTimeDelay;
                jumpTimeDelay /= 2f;
            }
            else
            {
                //玩家跳到敌人头上，不并移到玩家头上,已解决
                if (dis <= mAgent.stoppingDistance + 1)
                {
                    theEnemyTime = findPlayerTime;
                }

                if (dis < rotateDistance)
                    RotateTo();

                if (dis < fireDistance)
                {
                    AimAt();

                    if (theFireTime >= OneShootTime)
                    {
                        Shoot();
                        theFireTime = 0;
                    }
                }
                else
                {
                }
            }
        }
        else if (theEnemyTime < jumpTime)
        {
            // Replaces the agent-based animator speed set earlier in this frame.
            mAnimator.SetFloat("speed", 0.4f);

            if (bJumpFirst)
            {
                bJumpFirst = false;

                // Schedules the stand phase: crouched for its first half, standing for its second.
                standTime = jumpTime + standTimeDelay;
                standCrouchTime = jumpTime + standTimeDelay*0.5f;
            }
            else
            {
                if (theEnemyTime < findPlayerTime + jumpTimeDelay)
                {
                    // Moves the Transform directly, arcing at 120 degrees per second.
                    mTransform.Rotate(0, 120 * Time.deltaTime, 0);
                    mTransform.Translate(Vector3.forward * 5 * Time.deltaTime);
                }
                else
                {
                    mTransform.Rotate(0, -120 * Time.deltaTime, 0);
                    mTransform.Translate(Vector3.forward * 6 * Time.deltaTime);
                }
            }
        }
        else if (theEnemyTime < standTime)
        {
            // Stand phase: the agent is stopped every frame, and reload triggers once.
            mAgent.Stop();

            if (bStandFirst)
            {
                bStandFirst = false;
                mAnimator.SetBool("isReload", true);
            }
            else
            {
                if (theEnemyTime < standCrouchTime)
                {
                    if (standCrouchFirst)
                    {
                        mAnimator.SetBool("isCrouch", true);
                        standCrouchFirst = false;
                    }
                    else
                    {
                    }
                }
                else
                {
                    if (standCrouchLast)
                    {
                        standCrouchLast = false;
                        mAnimator.SetBool("isCrouch", false);
                    }
                }
                if (dis < rotateDistance)
                    RotateTo();

                if (dis < fireDistance)
                {
                    AimAt();

                    if (theFireTime >= OneShootTime)
                    {
                        // Shots fire only from the stand or crouch idle state, and the timer
                        // resets whenever that check passes.
                        if (stateInfo.IsName("Base Layer.stand_idle") || stateInfo.IsName("Base Layer.crouch_idle"))
                        {
                            if (theFireTime >= OneShootTime)
                            {
                                Shoot();
                                theFireTime = 0;
                            }
                            theFireTime = 0;
                        }
                    }
                }
            }
        }
        else if (theEnemyTime > standTime)
        {
            theEnemyTime = 0;
            bStandFirst = true;
            bFindFirst = true;
            bCrouchFirst = true;
            bFindTheOtherFirst = true;
            bJumpFirst = true;
            standCrouchFirst = true;
            standCrouchLast = true;
            findOtherTime = Random.Range(3, 6);
            SetTheOther();
        }
    }

    /// <summary>
    /// Chooses cover by which side of x = -65 and z = -67 the player is on, with even odds between
    /// two points. Diagonally opposite quadrants share the same pair.
    /// </summary>
    void SetTheOther()
    {
        if (thePlayerTransform.position.x > -65)
        {
            if (thePlayerTransform.position.z > -67)
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther0;
                else
                    theOther = theOther2;
            }
            else
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther1;
                else
                    theOther = theOther3;
            }
        }
        else
        {
            if (thePlayerTransform.position.z > -67)
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther1;
                else
                    theOther = theOther3;
            }
            else
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther0;
                else
                    theOther = theOther2;
            }
        }
    }

    /// <summary>
    /// Re-checks visibility, then sends Attack with true to this object's components and flashes
    /// the muzzle effect. ShootFalse does the same with false.
    /// </summary>
    public void ShootTrue()
    {
        if (CanSeeTarget())
        {
            SendMessage("Attack", true);
            shootEffect.GetComponent<EnemyGunEffect>().OneShow();
        }
    }

    public void ShootFalse()
    {
        if (CanSeeTarget())
        {
            SendMessage("Attack", false);
            shootEffect.GetComponent<EnemyGunEffect>().OneShow();
        }
    }

    public void NoShoot()
    {

    }

    /// <summary>
    /// Only sets the animator bool; no damage is dealt here.
    /// </summary>
    void Shoot()
    {
        if (CanSeeTarget())
        {
            mAnimator.SetBool("shoot", true);
            shootOn = true;
        }
    }

    void AimAt()
    {

    }

    /// <summary>
    /// Three checks must all pass. First, dis (enemy to player target, refreshed each Update) must
    /// be under viewRange. Second, the flat XZ angle between the fire point's forward and
    /// theTarget1 must be under half of viewAngle; with viewAngle 40 that is 20 degrees either
    /// side. Third, a linecast to the player target must hit no blocksVision layer.
    /// </summary>
    bool CanSeeTarget()
    {
        bool canSee = false;

        Vector2 vTargetDir = new Vector2((theTarget1Transfrom.position.x - theFirePositionTransform.position.x), theTarget1Transfrom.position.z - theFirePositionTransform.position.z);
        Vector2 vForward = new Vector2(theFirePositionTransform.forward.x, theFirePositionTransform.forward.z);
        float angle = Vector2.Angle(vTargetDir, vForward);

        float dist = dis;

        if (dist < viewRange && Mathf.Abs(angle) < viewAngle*0.5f && !Physics.Linecast(transform.position, thePlayerTransform.position, blocksVision))
        {
            canSee = true;
        }

        return canSee;
    }

    /// <summary>
    /// LookAt only supplies the wanted yaw. The yaw then moves from the old value by at most
    /// mRotSpeed degrees per second, about 1.5 degrees per frame at 60 fps, with pitch and roll
    /// zeroed.
    /// </summary>
    void RotateTo()
    {
        Vector3 curRot = mTransform.eulerAngles;
        mTransform.LookAt(thePlayerTransform);
        float destAngle = mTransform.eulerAngles.y;
        float rotSpeed = mRotSpeed * Time.deltaTime;
        float y = Mathf.MoveTowardsAngle(curRot.y, destAngle, rotSpeed);
        mTransform.eulerAngles = new Vector3(0, y, 0);
    }

    public GameObject shootEffect;
    private Level theLevel;
    private Transform theLifeBarPosTransform;

    public int fullLife;

    /// <summary>
    /// The life bar receives the share before the hit and the share removed, then life drops. For
    /// example, life 110 of 110 and a cut of 30 give 1 and about 0.27.
    /// </summary>
    void Hit(float cut)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(hitSound, 1f);

        theLevel.SetEnemyLifeBar(life / fullLife, cut / fullLife, theLifeBarPosTransform);
        life -= cut;
    }

    public static int headShooteNum = 0;

    /// <summary>
    /// Saved progress for maps 1 to 3 rises one level only when this level is the highest unlocked
    /// and below 45, so replays of older levels change nothing.
    /// </summary>
    void LevelUp()
    {
        MyDefine.isStoped = true;

        GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");

        if (mapID == 1)
        {
            if (PlayerPrefs.GetInt("blockIDMap1", 1) == nowLevel && nowLevel < 45)
                PlayerPrefs.SetInt("blockIDMap1", nowLevel + 1);
        }
        else if (mapID == 2)
        {
            if (PlayerPrefs.GetInt("blockIDMap2", 1) == nowLevel && nowLevel < 45)
                PlayerPrefs.SetInt("blockIDMap2", nowLevel + 1);
        }
        else if (mapID == 3)
        {
            if (PlayerPrefs.GetInt("blockIDMap3", 1) == nowLevel && nowLevel < 45)
                PlayerPrefs.SetInt("blockIDMap3", nowLevel + 1);
        }

        Level.theLevel.isLevelUp = true;
    }
    // Life==0 death of enemy + add Score
    void Die(int damage)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(dieSound, 1f);

        mAnimator.SetFloat("speed", 0);

        // Damage over 1000 pays 150 and shows the l3 label; anything else pays 100 with l1.
        // CoinLabel styles those names.
        if (damage > 1000)
        {
            Level.theLevel.AddScore(150);
            ShowScore("l3");
        }
        else
        {
            Level.theLevel.AddScore(100);
            ShowScore("l1");
        }
        
        // Two coin flips pick one of four death animations with equal odds.
        if (Random.Range(0, 2) == 1)
        {
            if (Random.Range(0, 2) == 1)
                mAnimator.SetBool("rightDie", true);
            else
                mAnimator.SetBool("leftDie", true);
        }
        else
        {
            if (Random.Range(0, 2) == 1)
                mAnimator.SetBool("frontDie", true);
            else
                mAnimator.SetBool("backDie", true);
        }

        isDie = true;

        enemyNumNow--;

        mAgent.Stop();

        // The object stays for 5 s, during which Update only handles death bools.
        Destroy(gameObject,5f);

        // The wave ends only after the level reports that every enemy has appeared, so an early
        // empty field does not count.
        if (enemyNumNow <= 0 && Level.theLevel.isEnemyAllAppear)            //杀怪够数
        {
            if (mapID < 4)
                LevelUp();                          //过关
            else
                Level.theLevel.ShowBuyPanel();      //购买武器
        }
    }

    void ShowScore(string name)
    {
        ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0, 1, 0), name);
    }
}
