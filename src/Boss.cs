/*
 * Drives a boss that descends toward the player and cycles nine stone objects while its animator
 * is in the "Boss2" state. Update runs the stone timeline first. Then, unless stopBool is set, it
 * moves the boss down at a speed that grows every speedTime seconds. Trigger contacts feed this
 * state: a "P" collider latches stopBool, and a "shells" collider starts a half-second halt
 * followed by a half-second slowdown. The region at the top pauses and resumes global time with
 * application focus.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{

    #region 暂停
    /// <summary>
    /// Losing focus sets timeScale to 0, and regaining it sets timeScale to 1 outright. Regaining
    /// focus therefore also ends any pause set elsewhere, such as GameManager's guide pause.
    /// </summary>
    void OnApplicationFocus(bool isFocus)
    {
        if (isFocus)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    #endregion

    public GameObject Player;
    /// <summary>
    /// stopBool latches true when the boss touches a "P" collider, and that stops all boss movement.
    /// It is static, so Start resets it.
    /// </summary>
    public static bool stopBool = false;
    /// <summary>
    /// Counts down the slowdown window. It only decreases once shellsStopTime has run out, so the
    /// slowdown follows the halt.
    /// </summary>
    private float shellsSlowTime;
    /// <summary>
    /// While this is positive, the boss neither moves nor advances its speed timer.
    /// </summary>
    private float shellsStopTime;
    private Animator anim;
    public GameObject animBoss;
    public GameObject stone;
    public GameObject stone_1;
    public GameObject stone_2;
    public GameObject stone_3;
    public GameObject stone_4;
    public GameObject stone_5;
    public GameObject stone_6;
    public GameObject stone_7;
    public GameObject stone_8;
    public AudioSource music;
    /// <summary>
    /// Seconds left until the next speed step. It starts at 10 and is refilled from speedTime after
    /// each step.
    /// </summary>
    private float time = 10;
    public float speed = 1;
    public float speedTime = 10;
    public float speedIncrease = 0.25f;
    public float speedMax = 2;//最大速度
    /// <summary>
    /// Stone timeline clock in seconds. Starting at 0.25 makes the very first window 0.55 s long
    /// instead of 0.8 s.
    /// </summary>
    private float stoneTime = 0.25f;
    void Start()
    {
        stone.SetActive(false);
        stone_1.SetActive(false);
        stone_2.SetActive(false);
        stone_3.SetActive(false);
        stone_4.SetActive(false);
        stone_5.SetActive(false);
        stone_6.SetActive(false);
        stone_7.SetActive(false);
        stone_8.SetActive(false);
        stopBool = false;
        // Places the boss 10.5 units above the player's local y, centred at x = 0.
        transform.localPosition = new Vector2(0, Player.transform.localPosition.y + 10.5f);

        anim = animBoss.transform.GetComponent<Animator>();
        music.volume = PlayerPrefs.GetInt("sound");
        music.Stop();
    }
    void Update()
    {
        // The clock only advances while the animator is in "Boss2". In other states it pauses, and
        // the stones keep their current visibility.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Boss2") && stoneTime >= 0)
        {
            stoneTime += Time.deltaTime;
            // Reveal chain: each stone turns on in its own 0.8 s window, from stone at 0–0.8 up to
            // stone_8 at 6.4–7.2. stone_7, stone_8 and stone_6 are turned off in the windows
            // starting at 1.6, 2.4 and 3.2, which means during the cycle after they appeared.
            if (stoneTime < 0.8)
            {
                if (!stone.activeSelf)
                {
                    stone.SetActive(true);
                }
            }
            else if (stoneTime >= 0.8f && stoneTime < 1.6f)
            {
                if (!stone_1.activeSelf)
                {
                    stone_1.SetActive(true);
                }
            }
            else if (stoneTime >= 1.6f && stoneTime < 2.4f)
            {
                if (!stone_2.activeSelf)
                {
                    stone_2.SetActive(true);
                }
                if (stone_7.activeSelf)
                {
                    stone_7.SetActive(false);
                }
            }
            else if (stoneTime >= 2.4f && stoneTime < 3.2f)
            {
                if (!stone_3.activeSelf)
                {
                    stone_3.SetActive(true);
                }
                if (stone_8.activeSelf)
                {
                    stone_8.SetActive(false);
                }
            }
            else if (stoneTime >= 3.2f && stoneTime < 4)
            {
                if (!stone_4.activeSelf)
                {
                    stone_4.SetActive(true);
                }
                if (stone_6.activeSelf)
                {
                    stone_6.SetActive(false);
                }
            }
            else if (stoneTime >= 4 && stoneTime < 4.8f)
            {
                if (!stone_5.activeSelf)
                {
                    stone_5.SetActive(true);
                }
            }
            else if (stoneTime >= 4.8f && stoneTime < 5.6f)
            {
                if (!stone_6.activeSelf)
                {
                    stone_6.SetActive(true);
                }
            }
            else if (stoneTime >= 5.6f && stoneTime < 6.4f)
            {
                if (!stone_7.activeSelf)
                {
                    stone_7.SetActive(true);
                }
            }
            else if (stoneTime >= 6.4f && stoneTime < 7.2f)
            {
                if (!stone_8.activeSelf)
                {
                    stone_8.SetActive(true);
                }
            }
            // Hide chain: stone through stone_5 each turn off 2 s after their reveal window opens.
            // For example, stone_2 shows at 1.6 and hides at 3.6.
            if (stoneTime > 2 && stoneTime < 2.8f)
            {
                if (stone.activeSelf)
                {
                    stone.SetActive(false);
                }
            }
            else if (stoneTime >= 2.8f && stoneTime < 3.6f)
            {
                if (stone_1.activeSelf)
                {
                    stone_1.SetActive(false);
                }
            }
            else if (stoneTime >= 3.6f && stoneTime < 4.4f)
            {
                if (stone_2.activeSelf)
                {
                    stone_2.SetActive(false);
                }
            }
            else if (stoneTime >= 4.4f && stoneTime < 5.2)
            {
                if (stone_3.activeSelf)
                {
                    stone_3.SetActive(false);
                }
            }
            else if (stoneTime >= 5.2f && stoneTime < 6)
            {
                if (stone_4.activeSelf)
                {
                    stone_4.SetActive(false);
                }
            }
            else if (stoneTime >= 6 && stoneTime < 6.8f)
            {
                if (stone_5.activeSelf)
                {
                    stone_5.SetActive(false);
                }
            }
            else if (stoneTime >= 7.2f)
            {
                // At 7.2 s the clock wraps to 0, and the timeline repeats for as long as Boss2
                // plays.
                stoneTime = 0;
            }
        }
        // Once stopBool latches, nothing below runs again until Start resets it.
        if (!stopBool)
        {
            if (shellsStopTime > 0)
            {
                shellsStopTime -= Time.deltaTime;
            }
            else
            {
                if (time > 0)
                {
                    time -= Time.deltaTime;
                }
                else
                {
                    // With the defaults, speed goes 1, 1.25, 1.5, 1.75, 2, 2.25 every 10 s, since
                    // 2 still passes the <= test. After that it grows by 0.1 per step with no
                    // upper limit.
                    if (speed <= speedMax)
                    {
                        speed += speedIncrease;
                    }
                    else
                    {
                        speed += 0.1f;
                    }
                    time = speedTime;
                }
                if (shellsSlowTime > 0)
                {
                    shellsSlowTime -= Time.deltaTime;
                    // A shell hit lowers the speed by 0.5 for the slowdown window. At speed 1.25,
                    // for example, the boss moves 0.75 units per second.
                    transform.position += Vector3.down * Time.deltaTime * (speed - 0.5f);
                    Debug.Log("减速");
                }
                else
                {
                    transform.position += Vector3.down * Time.deltaTime * speed;
                    Debug.Log("正常");
                }

            }

        }
    }


    /// <summary>
    /// A second shell hit restarts both windows at 0.5 s rather than adding to them.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "P")
        {
            stopBool = true;
        }
        if (collision.tag == "shells")
        {
            shellsStopTime = 0.5f;
            shellsSlowTime = 0.5f;
        }
    }
}
