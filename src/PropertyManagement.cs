/*
 * Tracks the player's hit, revive, death and boss-contact states, and reacts to trigger contacts
 * by tag. OnTriggerEnter2D spends a life through OnLife while glold.life is above zero, which
 * starts a three-second invincibility window that Update counts down. With no lives left, it plays
 * the failure sound, shows the burn, Aerial or Mosaic effect, shows the ove object and sets
 * Boss.stopBool. The four static flags are shared with other scripts, and effects are hidden by
 * parking them at (1000, 1000, 0) and deactivating them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PropertyManagement:MonoBehaviour {

    /// <summary>
    /// 续命状态
    /// </summary>
  public static  bool allBool;
    /// <summary>
    /// 命中状态
    /// </summary>
    public static bool hitBool;
    /// <summary>
    /// 死亡状态
    /// </summary>
    public static bool deathBool;
    /// <summary>
    /// Boss判断
    /// </summary>
    public static bool bossBool;
    /// <summary>
    /// 燃烧预制体资源引用
    /// </summary>
    public GameObject burn;
    /// <summary>
    /// 失败预制体资源引用
    /// </summary>
    public GameObject Aerial;
    /// <summary>
    /// 无敌预置体资源引用
    /// </summary>
    public GameObject Invincible;
    /// <summary>
    /// 碎片预制体资源引用
    /// </summary>
    public GameObject Mosaic;
    /// <summary>
    /// 续命结束时间
    /// </summary>
    public float allTime = 2f;
    /// <summary>
    /// 死亡时间
    /// </summary>
    private float deathTime = 0.8f;
    /// <summary>
    /// 结束资源引用
    /// </summary>
    public GameObject ove;
    public AudioSource music;
    public AudioSource music_1;
    /// <summary>
    /// Static fields outlive scene loads, so each flag is cleared here whenever this component
    /// starts in a newly loaded scene.
    /// </summary>
    private void Start()
    {
        hitBool = false;
        deathBool = false;
        bossBool = false;
        allBool = false;

        burn.transform.localPosition = new Vector3(1000, 1000, 0);
        burn.SetActive(false);
        Aerial.transform.localPosition = new Vector3(1000, 1000, 0);
        Aerial.SetActive(false);
        ove.SetActive(false);
        Invincible.transform.localPosition = new Vector3(1000, 1000, 0);
        Invincible.SetActive(false);
        Mosaic.transform.localPosition = new Vector3(1000, 1000, 0);
        Mosaic.SetActive(false);
        // The start menu writes "sound" only as 0 or 1, so these sources are either muted or at
        // full volume. A missing key reads as 0, which mutes them.
        music.volume = PlayerPrefs.GetInt("sound");
        music_1.volume = PlayerPrefs.GetInt("sound");
    }
    private void Update()
    {
        if(allBool)
        {
            if(allTime>0)
            {
                allTime -=Time.deltaTime;
                if(!Invincible.activeSelf)
                {
                    Invincible.SetActive(true);
                }
                Invincible.transform.localPosition = transform.parent.localPosition;
                // OnLife sets allTime to 3, so this runs once allTime drops below 2.2, about 0.8
                // seconds into the window. The collider is then disabled and this object parked
                // away while the Invincible effect keeps following the parent.
                if (allTime < 2.2f&&GetComponent<BoxCollider2D>().enabled == true)
                {
                    GetComponent<BoxCollider2D>().enabled = false;
                    transform.localPosition = new Vector3(1000, 1000, 0);
                }
            }
            else
            {
                // When the window ends, the collider is re-enabled, the effect is hidden and this
                // object returns to its local origin. allBool is cleared last, so this branch runs
                // once per revive.
                GetComponent<BoxCollider2D>().enabled = true;
                if(Invincible.activeSelf)
                {
                    Invincible.SetActive(false);
                    Invincible.transform.localPosition = new Vector3(1000, 1000, 0);
                }
                if(transform.localPosition.x!=0)
                {
                    transform.localPosition = new Vector3(0, 0, 0);
                }
                allBool = false;
            }
        }
        // This is set by a lethal MonsterPlatform contact. After deathTime (0.8 s) has elapsed,
        // the collider is disabled and the object parked, once, because of the enabled check.
        if (deathBool)
        {
            if (deathTime > 0)
            {
                deathTime -= Time.deltaTime;
            }
            else
            {
                if(GetComponent<BoxCollider2D>().enabled == true)
                {
                    GetComponent<BoxCollider2D>().enabled = false;
                    transform.localPosition = new Vector3(1000, 1000, 0);
                }
                
            }
        }
        // Player.fallingDistanceBool is polled every frame, so ove is shown as soon as it turns
        // true.
        if(Player.fallingDistanceBool)
        {
            ove.SetActive(true);
        }
        // The allBool branch above reactivates Invincible while its timer runs, so after a BOSS
        // contact the effect is hidden again every frame.
        if(bossBool)
        {
            if( Invincible.activeSelf)
            {
                Invincible.SetActive(false);
            }
            
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
      
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Flame contacts are ignored during a revive window. A contact that costs a life also
        // disables the collider at once, so it cannot fire again until the window re-enables it.
        if (!allBool&&collision.tag == "FlamePlatform")
        {
            
            if (glold.life > 0)
            {
                OnLife();
                GetComponent<BoxCollider2D>().enabled = false;
            }
            else
            {
                music_1.Play();

                // Player.PlatformBool picks the effect: burn when true, Aerial otherwise. The
                // effect takes the parent's local position before the parent is parked and
                // deactivated.
                if (Player.PlatformBool)
                {
                    burn.SetActive(true);
                    burn.transform.localPosition = transform.parent.localPosition;
                }
                else
                {
                    Aerial.SetActive(true);
                    Aerial.transform.localPosition = transform.parent.localPosition;
                }
                transform.parent.localPosition = new Vector3(1000, 1000, 0);
                ove.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                if (Invincible.activeSelf)
                {
                    Invincible.SetActive(false);
                }
                // Every death path sets Boss.stopBool.
                Boss.stopBool = true;
            }
        }
        // Unlike the flame case, MonsterPlatform and Reddragon contacts are checked regardless of
        // allBool. Each one that arrives while the collider is enabled costs another life and
        // restarts allTime at 3.
        if (collision.tag == "MonsterPlatform")
        {
           
            if (glold.life > 0)
            {
                OnLife();
                hitBool = true;
            }
            else
            {
                music_1.Play();

                // With no lives left, removal is deferred: deathBool and a fresh 0.8 s deathTime
                // let Update disable the collider later. The parent stays active here.
                deathBool = true;
                deathTime = 0.8f;
                ove.SetActive(true);
                if (Invincible.activeSelf)
                {
                    Invincible.SetActive(false);
                }
                Boss.stopBool = true;
            }
        }
        if (collision.tag == "Reddragon")
        {
           
            if (glold.life > 0)
            {
                OnLife();
            }
            else
            {
                music_1.Play();
                if (Player.PlatformBool)
                {
                    burn.SetActive(true);
                    burn.transform.localPosition = transform.parent.localPosition;
                }
                else
                {
                    Aerial.SetActive(true);
                    Aerial.transform.localPosition = transform.parent.localPosition;
                }
                transform.parent.localPosition = new Vector3(1000, 1000, 0);
                ove.SetActive(true);
                transform.parent.gameObject.SetActive(false);
                if (Invincible.activeSelf)
                {
                    Invincible.SetActive(false);
                }
                Boss.stopBool = true;
            }
        }
        // A BOSS contact is lethal regardless of remaining lives or allBool. Life is forced to 0
        // and bossBool is set before the Mosaic effect replaces the player.
        if (collision.tag == "BOSS")
        {
            music_1.Play();
            Debug.Log("死亡死亡");
            ove.SetActive(true);
            bossBool = true;
            glold.life = 0;
            if (PlatformManager.chainBool)
            {
                // When PlatformManager.chainBool is set, Mosaic is briefly parented to the
                // parent's third ancestor, so the parent's local position is applied in that
                // space. It is then detached, and Unity keeps its world position when the parent
                // is cleared.
                Mosaic.transform.parent = transform.parent.parent.parent.parent;
                Mosaic.transform.localPosition = transform.parent.localPosition;
                Mosaic.transform.parent = null;
                transform.parent.tag = "Player";
                transform.parent.localPosition = new Vector3(1000, 1000, 0);
            }
            else
            {
                Mosaic.transform.localPosition = transform.parent.localPosition;
                transform.parent.tag = "Player";
                transform.parent.localPosition = new Vector3(1000, 1000, 0);
            }
            Mosaic.SetActive(true);
            transform.parent.gameObject.SetActive(false);
            if (Invincible.activeSelf)
            {
                Invincible.SetActive(false);
            }
            Boss.stopBool = true;
        }

    }
    /// <summary>
    /// Button handler: it plays the click sound and loads the Intro scene. Start resets the static
    /// flags when this component is next created.
    /// </summary>
    public void OnOve()
    {
        music.Play();
        SceneManager.LoadScene("Intro");//加载下一关
    }

    /// <summary>
    /// 续命方法
    /// </summary>
    private void OnLife()
    {  
        // The decrement happens only while life is positive, so life cannot drop below zero.
        // allBool is still set either way.
        if(glold.life>0)
        {

            glold.life--;
        }
        allBool = true;
        // Every call restarts the window at 3 seconds, even mid-window. The 2.2 threshold in
        // Update is measured from this value.
        if(allTime!=3)
        {
            allTime = 3;
        }
       
    }

}
