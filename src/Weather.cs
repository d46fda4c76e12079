/*
 * Rolls random wind at intervals. After a countdown of windMin to windMax seconds, Init picks a
 * value that sets one of the two static wind flags or neither, toggles the wind object and
 * restarts the countdown. Update mirrors the wind object to match the current value.
 */
using UnityEngine;

public class Weather : MonoBehaviour
{
    public static bool leftWind = false;
    public static bool rightWind;

    private float time;
    /// <summary>
    /// At 49 the wind stays calm until Init picks a new value.
    /// </summary>
    private int windValue = 49;
    public int windMin;
    public int windMax;
    public Animator anim;
    public GameObject wind;
    public AudioSource music;
    // Use this for initialization
    void Start()
    {
        anim = wind.GetComponent<Animator>();
        leftWind = false;
        rightWind = false;
        // Integer Random.Range excludes its upper bound, so the +1 makes windMax reachable:
        // windMin 5 and windMax 8 give 5, 6, 7 or 8 seconds.
        time = Random.Range(windMin, windMax + 1);
        wind.SetActive(false);

    }
    void Init()
    {
        time = Random.Range(windMin, windMax + 1);
        // Values run 0–100 inclusive: 0–80 is calm (81 of 101 values), 81–90 sets leftWind, and
        // 91–100 sets rightWind.
        windValue = Random.Range(0, 101);
        if (windValue <= 80)
        {
            Debug.Log("无风");
            leftWind = false;
            rightWind = false;
            if (wind.activeSelf)
            {
                wind.SetActive(false);
            }
        }
        else if (windValue > 80 && windValue <= 90)
        {
            Debug.Log("右风");
            leftWind = true;
            rightWind = false;
            if (!wind.activeSelf)
            {
                wind.SetActive(true);
            }
        }
        else if (windValue > 90)
        {
            Debug.Log("左风");
            leftWind = false;
            rightWind = true;
            if (!wind.activeSelf)
            {
                wind.SetActive(true);
            }
        }

    }
    // Update is called once per frame
    void Update()
    {

        if (time >= 0)
        {
            time -= Time.deltaTime;
        }
        else
        {
            Init();
        }
        // The scale is reapplied every frame from windValue: 81–90 uses a positive X, and 91–100
        // mirrors the wind object.
        if (windValue > 80 && windValue <= 90)
        {
            wind.transform.localScale = new Vector3(0.53f, 0.53f, 1);
        }
        else if (windValue > 90)
        {
            wind.transform.localScale = new Vector3(-0.53f, 0.53f, 1);
        }
    }

}
