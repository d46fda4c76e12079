/*
 * Gives a shell a random sprite from the first three entries of shellsGame and moves it upward
 * every frame. When it touches an object tagged BOSS, it switches its Animator to the hit state
 * and deactivates itself once that animation ends.
 */
using UnityEngine;
//选取ui图片中的贝壳图片
public class shells :MonoBehaviour {
    public Sprite[] shellsGame;
    //int随机数
    private int iShells;
    public AudioSource music;
    // bool值
    private bool hitBool;
    // Animator
     private Animator anim;
    private void Start()
    {
        //随机赋值
        iShells = Random.Range(0, 3);
        //random.Range 为不大于2的随机数。
        switch (iShells)
        {
            case 0:
                GetComponent<SpriteRenderer>().sprite = shellsGame[0];
                break;
            case 1:
                GetComponent<SpriteRenderer>().sprite = shellsGame[1];
                break;
            case 2:
                GetComponent<SpriteRenderer>().sprite = shellsGame[2];
                break;
        }
        // 获取组件
        anim = GetComponent<Animator>();

        // The inspector-assigned music is replaced by this object's own AudioSource, which is
        // muted or at full volume according to the saved sound switch.
        music = GetComponent<AudioSource>();
        music.volume = PlayerPrefs.GetInt("sound");
    }
    private void Update()
    {
        AnimatorStateInfo anistate = anim.GetCurrentAnimatorStateInfo(0);

        if (hitBool)
        {
            anim.SetInteger("anim", 1);
            // The state info was read before SetInteger, so removal waits until beiji_1 is the
            // current state and past 99% of its length.
            if(anistate.normalizedTime>0.99f&&anistate.IsName("beiji_1"))
            {
                gameObject.SetActive(false);
                Debug.Log(anistate.normalizedTime);
            }
         


        }
        else
        {
            // Subtracting Vector3.down raises y by 0.2 per frame, so the speed depends on frame
            // rate.
            transform.position = transform.position - Vector3.down * 0.2f;
        }
      
    }
    //碰撞  当碰撞为boss时贝壳消失
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The hitBool guard makes a repeated boss overlap not restart the hit sequence.
        if (collision.tag == "BOSS")
        {
            if(!hitBool)
            {
                hitBool = true;
            }


        }


    }
}
