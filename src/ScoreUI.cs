/*
 * Counts trigger contacts as score, starting from 100 and stopping at 999, and shows the value
 * both as text and as three digit sprites. The static coinValue exposes the score to other
 * scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUI :MonoBehaviour {

    public Text CoinValue;//分数UI文本

    public Image imgCoinAone;//分数个位
    public Image imgCoinTen;//分数十位
    public Image imgCoinHundred;//分数百位

    public Sprite[] textureArray;
    public static int coinValue;
    private int fenshu = 100;//分数，每次接触加一
    private void Start()
    {

    }
    private void Update()
    {
      
    }
    /// <summary>
    /// 获取分数
    /// </summary>
    /// <param name="collider"></param>
    private void OnTriggerEnter2D(Collider2D collider)
    {
       
        if (fenshu < 999)//当小于最大分数999
        {
            fenshu++;
            // The digits index textureArray, so it needs sprites for 0 to 9. For example, 137
            // gives 7, 3 and 1.
            int gewei = fenshu % 10;//计算个位
            int shiwei = fenshu / 10 % 10;//计算十位  
            int baiwei = fenshu / 100 % 10;//计算百位
         
            imgCoinAone.sprite = textureArray[gewei];//给每个位置上的Image赋一个图片
            imgCoinTen.sprite = textureArray[shiwei];
            imgCoinHundred.sprite = textureArray[baiwei];
            CoinValue.GetComponent<Text>().text = fenshu.ToString();
            coinValue = fenshu;
           
        }
    }
}
