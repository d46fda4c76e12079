/*
 * Runs one of four platform behaviours, picked by the platform field: a platform that crumbles
 * when stood on, a patrolling monster, a chain platform that swings with the wind, and a
 * fire-breathing red dragon. Start calls Prepare once to fetch the components each kind needs and
 * set its first animation. Update then calls one handler per kind every frame. Physics callbacks
 * feed those handlers: a "P"-tagged contact starts the crumble or parents that body to the chain,
 * and a "Player" trigger switches the monster between patrol and attack.
 */
using UnityEngine;
using DragonBones;

public class PlatformManager : MonoBehaviour {

    /*碎片平台*/
    public Platform platform;//平台类型
    /// <summary>
    /// Set by a "P" contact and cleared when the crumble clip ends; while it is set, OnDisapper
    /// plays the crumble animation.
    /// </summary>
    private bool disapperTimeBool;//延迟开关
    private Animator anim;//动画组件
    /// <summary>
    /// Switched off partway through the crumble and back on when the parent is deactivated, so the
    /// platform is solid again if it is reactivated.
    /// </summary>
    public BoxCollider2D disapperBox;//碎片平台自身得碰撞体

    /*怪物平台*/
    private bool PatrolTheDirectionBool;//判断走路方向 true=左 false=右
    private int PatrolTheDirectionRandom;//随机取值1-10 
    private float monsterPosition;//记录Y轴定位
    /// <summary>
    /// After Prepare these hold absolute local x limits rather than the inspector offsets.
    /// </summary>
    public float PatrolLocationMax;//最大值
    public float PatrolLocationMin;//最小值
    private bool monsterAttack;//进入怪物区域攻击玩家
    private float monsterAttackTime; //攻击时间
    public UnityEngine.Transform[] grandFa;//祖爷爷节点

    /*红龙*/
    private UnityArmatureComponent _armatureComp;
    public GameObject bocca;//喷火
    public GameObject BoccaCollider_1;
    public GameObject BoccaCollider_2;
    /// <summary>
    /// Seconds until the next dragon attack; starts at a random whole number and is reset to 2
    /// after each attack.
    /// </summary>
    private float PrepareFireTime; //装炮
    /// <summary>
    /// Keeps the attack clip from being restarted every frame while the countdown stays at or below
    /// zero.
    /// </summary>
    private bool attackBool; //攻击动画

    public AudioSource music;//音效

    public DragonBones.AnimationState animatiionState;

    private void Start()
    {
        Prepare();
    }

    private void Prepare()
    {
        //碎片平台
        if(platform == Platform.DisappearPlatform)
        {
            // The crumble Animator sits on the parent; speed 0 holds it still until a contact
            // starts it.
            anim = transform.parent.GetComponent<Animator>();
            anim.speed = 0;
            disapperBox = GetComponent<BoxCollider2D>();
            music = GameObject.Find("碎落平台音效").GetComponent<AudioSource>();
            // The sound setting is read as an integer, so the volume is a whole value such as 0
            // (muted) or 1 (full).
            music.volume = PlayerPrefs.GetInt("sound");
        }
        //怪物平台
        if(platform == Platform.MonsterPlatform)
        {
            _armatureComp = GetComponent<UnityArmatureComponent>();
            // Integer Random.Range leaves out the upper bound, so 0 to 10: values 6 to 10 start
            // moving toward negative x, and 0 to 5 toward positive x.
            PatrolTheDirectionRandom = Random.Range(0, 11);
            if(PatrolTheDirectionRandom > 5)
            {
                PatrolTheDirectionBool = false;
            }
            else
            {
                PatrolTheDirectionBool = true;
            }
            float PatrolLocation = 0;
            // The inspector values are offsets subtracted from the start x. With x 5, Max 2 and
            // Min -1, the limits become Max 3 and Min 6. The monster is placed at a random x
            // between them and patrols from 3 to 6.
            PatrolLocationMax = transform.localPosition.x - PatrolLocationMax;
            PatrolLocationMin = transform.localPosition.x - PatrolLocationMin;
            PatrolLocation = Random.Range(PatrolLocationMin, PatrolLocationMax);
            transform.localPosition = new Vector2(PatrolLocation, transform.localPosition.y);
            if (_armatureComp.animation.lastAnimationName != "walk18")
            {
                _armatureComp.animation.Play("walk18", 1);
            }
        }
        //链平台
        if(platform == Platform.ChainPlatform)
        {
            // The chain's Animator is two levels up, on the object that swings the chain.
            anim = transform.parent.parent.GetComponent<Animator>();
        }
        //红龙
        if(platform == Platform.Reddragon)
        {
            _armatureComp = GetComponent<UnityArmatureComponent>();
            // anim here is the fire object's Animator; OnReddragon uses its normalized time to
            // time the fire colliders.
            anim = bocca.transform.GetComponent<Animator>();
            //攻击关闭 播放待机动画
            if (_armatureComp.animation.lastAnimationName != "fly")
            {
                _armatureComp.animation.Play("fly", -1);
            }
            // The fire and both colliders start hidden; the "huwu" frame event shows the fire
            // during an attack.
            bocca.SetActive(false);
            BoccaCollider_1.SetActive(false);
            BoccaCollider_2.SetActive(false);
            //装炮时间
            PrepareFireTime = Random.Range(0, 5);
            if (_armatureComp != null)
            {
                // Frame events from the armature go to OnFrameEventCheck, which links the attack
                // clip to the fire and then back to flying.
                _armatureComp.AddDBEventListener(EventObject.FRAME_EVENT, OnFrameEventCheck);
            }
        }
    }
    //帧事件触发
    private void OnFrameEventCheck(string type, EventObject eventObject)
    {
        // One named event shows the fire; the other returns the dragon to its fly loop once the
        // attack has played.
        switch (eventObject.name)
        {
            case "huwu":
                if (bocca.activeSelf == false)
                {
                    bocca.SetActive(true);
                }
                break;
            case "huwu1":
                if (_armatureComp.animation.lastAnimationName != "fly")
                {
                    _armatureComp.animation.Play("fly", -1);
                }
                break;
        }
    }

    /*监听平台*/
    public static bool chainBool = false; //监听链平台 场景chainBool

    /// <summary>
    /// All four handlers run every frame and each checks platform itself, so only the matching one
    /// acts. The attack-timer countdown in OnMonster sits outside that check.
    /// </summary>
    private void Update()
    {
        OnDisapper();
        OnMonster();
        OnChain();
        OnReddragon();

    }
    //碎落平台
    private void OnDisapper()
    {
        if (platform == Platform.DisappearPlatform)
        {
            AnimatorStateInfo anim_info = anim.GetCurrentAnimatorStateInfo(0);
            if (disapperTimeBool)
            {
                // normalizedTime reaches 1 at the end of the crumble clip. The parent, and this
                // object with it, is then deactivated and the Animator is held still again.
                if (anim_info.normalizedTime >= 1)
                {
                    transform.parent.gameObject.SetActive(false);
                    anim.speed = 0;
                    disapperTimeBool = false;
                }
                else
                {
                    // From 65% of the crumble animation the collider is switched off so the player
                    // falls through, and the sound starts once, with it.
                    if(anim_info.normalizedTime >= 0.65f && disapperBox.enabled)
                    {
                        disapperBox.enabled = false;
                        music.Play();
                    }
                    anim.speed = 1;
                }
                // Reached in the same frame the parent is deactivated, so the collider is back on
                // before Update stops running for the inactive object.
                if (transform.parent.gameObject.activeSelf == false)
                {
                    disapperBox.enabled = true;
                }
            }
        }
    }

    //怪物巡逻
    private void OnMonster()
    {
        if(platform == Platform.MonsterPlatform)
        {
            // Patrol pauses while the player is inside the trigger and monsterAttack is set.
            if (monsterAttack == false)
            {
                if (PatrolTheDirectionBool == true)
                {
                    // Moves 1 unit per second toward positive x until PatrolLocationMin, then
                    // turns. With limits 3 and 6, it walks up to 6 and then back down to 3.
                    if (transform.localPosition.x < PatrolLocationMin)
                    {
                        transform.Translate(-Vector3.left * Time.deltaTime);
                        _armatureComp._armature.flipX = false;
                    }
                    else
                    {
                        PatrolTheDirectionBool = false;
                    }
                }

                // Checked in the same frame as a turn, so the walk in the new direction starts at
                // once.
                if (PatrolTheDirectionBool == false)
                {
                    if (transform.localPosition.x > PatrolLocationMax)
                    {
                        transform.Translate(Vector3.left * Time.deltaTime);
                        _armatureComp._armature.flipX = true;
                    }
                    else
                    {
                        PatrolTheDirectionBool = true;
                    }
                }
            }
        }
        //攻击时间
        if(monsterAttackTime > 0)
        {
            monsterAttackTime -= Time.deltaTime;
            // The attack flag is cleared once less than 0.25 s is left. monsterAttackTime is never
            // set in this class, so the block runs only if it is set from elsewhere.
            if (monsterAttackTime < 0.25f)
            {
                monsterAttack = false;
            }
        }
    }

    //风平台
    private void OnChain()
    {
        if (platform == Platform.ChainPlatform)
        {
            // Left wind is tested first, so if both flags are set the chain Animator gets 2.
            if (Weather.leftWind == true)
            {
                anim.SetInteger("anim", 2);
            }
            else if (Weather.rightWind == true)
            {
                anim.SetInteger("anim", 1);
            }
            else if (Weather.leftWind == false && Weather.rightWind == false)
            {
                anim.SetInteger("anim", 0);
            }
        }
    }

    private void OnReddragon()
    {
        if(platform == Platform.Reddragon)
        {
            AnimatorStateInfo anim_info = anim.GetCurrentAnimatorStateInfo(0);
            // Counts down in frame time. Once it is at or below zero, the attack block runs every
            // frame until it resets the timer.
            if(PrepareFireTime > 0)
            {
                PrepareFireTime -= Time.deltaTime;
            }
            else
            {
                // attackBool lets the attack start only once per cycle; it is cleared together
                // with the timer reset.
                if(_armatureComp.animation.lastAnimationName != "attack" && attackBool == false)
                {
                    _armatureComp.animation.Play("attack", 1);
                    attackBool = true;
                }
                //触发火幕碰撞体
                if(anim_info.normalizedTime > 0.08f && anim_info.normalizedTime < 0.1f)
                {
                }
                else if(anim_info.normalizedTime > 0.1f && anim_info.normalizedTime < 0.5f)
                {
                    // BoccaCollider_2 is on between 10% and 50% of the fire Animator's clip and is
                    // switched off after 50%.
                    BoccaCollider_2.SetActive(true);
                }
                else if(anim_info.normalizedTime > 0.5f)
                {
                    BoccaCollider_2.SetActive(false);
                }
                // Past 90% the cycle ends: the fire is hidden and the next attack is set 2 seconds
                // away.
                if (anim_info.normalizedTime > 0.9f)
                {
                    bocca.SetActive(false);
                    PrepareFireTime = 2;
                    attackBool = false;
                }
            }
        }
    }

    //碰撞触发
    private void OnCollisionEnter2D(Collision2D collision)
    {
        //碎片平台开始计数
        if(collision.gameObject.tag == "P" && platform == Platform.DisappearPlatform)
        {
            // Only a "P"-tagged body starts the crumble; once started, it runs to the end even if
            // the body leaves.
            disapperTimeBool = true;
        }
        //链平台碰撞检查
        if(collision.gameObject.tag == "P" && platform == Platform.ChainPlatform)
        {
            // Parenting the body to the platform makes it follow the platform's swing.
            collision.transform.parent = transform;
            chainBool = true;
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        //链碰撞检查
        if (collision.gameObject.tag == "P" && platform == Platform.ChainPlatform)
        {
            // Resets the rotation every contact step so the carried body stays upright while its
            // parent rotates.
            collision.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        //链平台碰撞检查
        if (collision.gameObject.tag == "P" && platform == Platform.ChainPlatform)
        {
            // Unparenting and resetting the rotation return the body to world space as it leaves.
            collision.transform.parent = null;
            collision.transform.rotation = Quaternion.Euler(0, 0, 0);
            chainBool = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Stay rather than Enter keeps setting the attack state every physics step while the
        // player stays inside.
        if (collision.gameObject.tag == "Player" && platform == Platform.MonsterPlatform)
        {
            monsterAttack = true;
            //攻击动画
            if (_armatureComp.animation.lastAnimationName != "attack")
            {
                _armatureComp.animation.Play("attack", -1);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && platform == Platform.MonsterPlatform)
        {
            // Leaving the trigger resumes the patrol and the walk animation.
            monsterAttack = false;
            //行走动画
            if (_armatureComp.animation.lastAnimationName != "walk18")
            {
                _armatureComp.animation.Play("walk18", -1);
            }
        }
    }

}
