/*
 * Tracks the run's gold, lives and depth score, and draws each as sprite digits taken from
 * textureArray. Gold and life rise from trigger contacts while Player.fallingDistanceBool is
 * false. Battery also spends gold through the static field and then calls OnImg to redraw. Update
 * redraws the life digit every frame and recomputes the score from the object's distance from y =
 * 0. Start resets the static counters each time this component starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class glold : MonoBehaviour
{
    public static int gold;
    public Image imgCoinAone;
    public Image imgCoinTen;
    public Image imgCoinHundred;
    public Image imgCoinqian;
    public Image _1;
    public Image _2;
    /// <summary>
    /// Digit sprites are indexed by value, so the array needs at least ten entries, 0 to 9.
    /// </summary>
    public Sprite[] textureArray;
    /// <summary>
    /// Written with life every frame in Update and with gold in OnImg, so it holds whichever was
    /// written last.
    /// </summary>
    public static int coinValue;
    public AudioSource music;
    public static int life = 1;//生命数

    public Image scoreCoinAone;
    public Image scoreCoinTen;
    public Image scoreCoinHundred;
    public Image scoreCoinqian;
    private int score;
    // Use this for initialization
    void Start()
    {
        gold = 0;
        life = 1;
        score = 0;
        OnImg();
        music.volume = PlayerPrefs.GetInt("sound");
    }

    // Update is called once per frame
    void Update()
    {
        if (life < 9999)
        {
            // Only the ones digit of life is shown: life 12 displays 2.
            int i = Mathf.Abs(life) % 10;//个位
            _1.sprite = textureArray[i];
            coinValue = life;
        }
        // Score is the greatest whole distance from y = 0 reached so far and never decreases. For
        // example, y = -123.7 gives score 123, with digits A 3, T 2, H 1 and Q 0.
        if (Mathf.Abs(transform.position.y) > score && !Player.fallingDistanceBool)
        {
            score = (int)Mathf.Abs(transform.position.y);
            int A = score % 10;//个位
            int T = (score / 10) % 10;//十位
            int H = (score / 100) % 10;//百位
            int Q = (score / 1000) % 10;//千位

            scoreCoinAone.sprite = textureArray[A];
            scoreCoinTen.sprite = textureArray[T];
            scoreCoinHundred.sprite = textureArray[H];
            scoreCoinqian.sprite = textureArray[Q];
            // Leading zero digits are hidden, and the shown digits are repositioned so the highest
            // one sits at x = -47 and the rest follow about 40 apart.
            if (score < 10)
            {
                scoreCoinTen.gameObject.SetActive(false);
                scoreCoinHundred.gameObject.SetActive(false);
                scoreCoinqian.gameObject.SetActive(false);
                scoreCoinAone.rectTransform.localPosition = new Vector3(-47, -13, 0);
            }
            else if (score < 100)
            {
                if (!scoreCoinTen.gameObject.activeSelf)
                {
                    scoreCoinTen.gameObject.SetActive(true);
                }
                scoreCoinHundred.gameObject.SetActive(false);
                scoreCoinqian.gameObject.SetActive(false);
                scoreCoinTen.rectTransform.localPosition = new Vector3(-47, -13, 0);
                scoreCoinAone.rectTransform.localPosition = new Vector3(-6, -13, 0);
            }
            else if (score < 1000)
            {
                if (!scoreCoinHundred.gameObject.activeSelf)
                {
                    scoreCoinHundred.gameObject.SetActive(true);
                }
                scoreCoinqian.gameObject.SetActive(false);
                scoreCoinHundred.rectTransform.localPosition = new Vector3(-47, -13, 0);
                scoreCoinTen.rectTransform.localPosition = new Vector3(-6, -13, 0);
                scoreCoinAone.rectTransform.localPosition = new Vector3(34, -13, 0);
            }
            else if (score >= 1000)
            {
                if (!scoreCoinqian.gameObject.activeSelf)
                {
                    scoreCoinqian.gameObject.SetActive(true);
                }
                scoreCoinqian.rectTransform.localPosition = new Vector3(-47, -13, 0);
                scoreCoinHundred.rectTransform.localPosition = new Vector3(-6, -13, 0);
                scoreCoinTen.rectTransform.localPosition = new Vector3(34, -13, 0);
                scoreCoinAone.rectTransform.localPosition = new Vector3(74, -13, 0);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // No pickups count while Player.fallingDistanceBool is true. Gold contacts leave the other
        // object active, while Life contacts deactivate it.
        if (!Player.fallingDistanceBool)
        {
            if (collision.gameObject.tag == "Gold" && !Player.fallingDistanceBool)
            {
                music.Play();
                gold++;
                OnImg();
            }
            if (collision.gameObject.tag == "Life" && !Player.fallingDistanceBool)
            {
                collision.gameObject.SetActive(false);
                life++;
            }
        }
    }
    /// <summary>
    /// Redraws the gold digits with the same layout as the score, anchored at x = 277. Battery
    /// calls it after spending gold.
    /// </summary>
    public void OnImg()
    {
        // At 9999 or more, nothing is redrawn and coinValue is not updated, so the display keeps
        // its last value.
        if (gold < 9999)
        {
            int A = gold % 10;//个位
            int T = (gold / 10) % 10;//十位
            int H = (gold / 100) % 10;//百位
            int Q = (gold / 1000) % 10;//千位
            imgCoinAone.sprite = textureArray[A];
            imgCoinTen.sprite = textureArray[T];
            imgCoinHundred.sprite = textureArray[H];
            imgCoinqian.sprite = textureArray[Q];
            if (gold < 10)
            {
                imgCoinTen.gameObject.SetActive(false);
                imgCoinHundred.gameObject.SetActive(false);
                imgCoinqian.gameObject.SetActive(false);
                imgCoinAone.rectTransform.localPosition = new Vector3(277, -13, 0);
            }
            else if (gold < 100)
            {
                if (!imgCoinTen.gameObject.activeSelf)
                {
                    imgCoinTen.gameObject.SetActive(true);
                }
                imgCoinHundred.gameObject.SetActive(false);
                imgCoinqian.gameObject.SetActive(false);
                imgCoinTen.rectTransform.localPosition = new Vector3(277, -13, 0);
                imgCoinAone.rectTransform.localPosition = new Vector3(318, -13, 0);
            }
            else if (gold < 1000)
            {
                if (!imgCoinHundred.gameObject.activeSelf)
                {
                    imgCoinHundred.gameObject.SetActive(true);
                }
                imgCoinqian.gameObject.SetActive(false);
                imgCoinHundred.rectTransform.localPosition = new Vector3(277, -13, 0);
                imgCoinTen.rectTransform.localPosition = new Vector3(318, -13, 0);
                imgCoinAone.rectTransform.localPosition = new Vector3(358, -13, 0);
            }
            else if (gold >= 1000)
            {
                if (!imgCoinqian.gameObject.activeSelf)
                {
                    imgCoinqian.gameObject.SetActive(true);
                }
                imgCoinqian.rectTransform.localPosition = new Vector3(277, -13, 0);
                imgCoinHundred.rectTransform.localPosition = new Vector3(318, -13, 0);
                imgCoinTen.rectTransform.localPosition = new Vector3(358, -13, 0);
                imgCoinAone.rectTransform.localPosition = new Vector3(398, -13, 0);
            }
            coinValue = gold;
        }
    }

}
