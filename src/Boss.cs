using UnityEngine;

public class Boss : MonoBehaviour
{

    #region 暂停
    /// <summary>
    /// Losing focus or pausing stops game time. Regaining focus always sets timeScale to 1, even
    /// when another pause such as the tutorial's is active.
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
    /// L latches true when the boss touches a "P" collider, and that stops all boss movement. It is
    /// static, so Start resets it.
    /// </summary>
    public static bool L = false;
    private float shellsTime;
    private float shellsTimes;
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
    private float time = 10;
    public float speed = 1;
    public float speedTime = 10;
    public float speedIncrease = 0.25f;
    public float speedMax = 2;//最大速度
    private float timeL = 0.25f;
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
        L = false;
        // The boss starts at x 0, 10.5 units above the player.
        transform.localPosition = new Vector2(0, Player.transform.localPosition.y + 10.5f);

        anim = animBoss.transform.GetComponent<Animator>();
        music.volume = PlayerPrefs.GetInt("sound");
        music.Stop();
    }
    void Update()
    {
        // While "Boss2" plays, each 0.8 s window shows the next stone. The second chain hides each
        // stone 2 s after its window opens: stone at 2.0, stone_1 at 2.8. stone_6 to stone_8 are
        // hidden during the next cycle's windows.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Boss2") && timeL >= 0)
        {
            timeL += Time.deltaTime;
            if (timeL < 0.8)
            {
                if (!stone.activeSelf)
                {
                    stone.SetActive(true);
                }
            }
            else if (timeL >= 0.8f && timeL < 1.6f)
            {
                if (!stone_1.activeSelf)
                {
                    stone_1.SetActive(true);
                }
            }
            else if (timeL >= 1.6f && timeL < 2.4f)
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
            else if (timeL >= 2.4f && timeL < 3.2f)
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
            else if (timeL >= 3.2f && timeL < 4)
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
            else if (timeL >= 4 && timeL < 4.8f)
            {
                if (!stone_5.activeSelf)
                {
                    stone_5.SetActive(true);
                }
            }
            else if (timeL >= 4.8f && timeL < 5.6f)
            {
                if (!stone_6.activeSelf)
                {
                    stone_6.SetActive(true);
                }
            }
            else if (timeL >= 5.6f && timeL < 6.4f)
            {
                if (!stone_7.activeSelf)
                {
                    stone_7.SetActive(true);
                }
            }
            else if (timeL >= 6.4f && timeL < 7.2f)
            {
                if (!stone_8.activeSelf)
                {
                    stone_8.SetActive(true);
                }
            }
            if (timeL > 2 && timeL < 2.8f)
            {
                if (stone.activeSelf)
                {
                    stone.SetActive(false);
                }
            }
            else if (timeL >= 2.8f && timeL < 3.6f)
            {
                if (stone_1.activeSelf)
                {
                    stone_1.SetActive(false);
                }
            }
            else if (timeL >= 3.6f && timeL < 4.4f)
            {
                if (stone_2.activeSelf)
                {
                    stone_2.SetActive(false);
                }
            }
            else if (timeL >= 4.4f && timeL < 5.2)
            {
                if (stone_3.activeSelf)
                {
                    stone_3.SetActive(false);
                }
            }
            else if (timeL >= 5.2f && timeL < 6)
            {
                if (stone_4.activeSelf)
                {
                    stone_4.SetActive(false);
                }
            }
            else if (timeL >= 6 && timeL < 6.8f)
            {
                if (stone_5.activeSelf)
                {
                    stone_5.SetActive(false);
                }
            }
            else if (timeL >= 7.2f)
            {
                timeL = 0;
            }
        }
        if (!L)
        {
            // After a shell hit the boss stands still for 0.5 s. It then moves at speed - 0.5 for
            // another 0.5 s. Its speed ramp also pauses while it stands still.
            if (shellsTimes > 0)
            {
                shellsTimes -= Time.deltaTime;
            }
            else
            {
                if (time > 0)
                {
                    time -= Time.deltaTime;
                }
                else
                {
                    // Every speedTime seconds speed rises by speedIncrease while it is at most
                    // speedMax, then by 0.1 with no cap. Defaults: 1, 1.25 … 2, 2.25, 2.35. The
                    // first step waits the initial 10 s.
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
                if (shellsTime > 0)
                {
                    shellsTime -= Time.deltaTime;
                    // With speed 1 this is 0.5 units/s. A speed below 0.5 would move the boss
                    // upward.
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


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "P")
        {
            L = true;
        }
        if (collision.tag == "shells")
        {
            // Another hit restarts both timers; it does not add to them.
            shellsTimes = 0.5f;
            shellsTime = 0.5f;
        }
    }
}
