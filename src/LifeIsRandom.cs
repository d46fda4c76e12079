/*
 * At start, picks 0–10 inclusive. Only 10, one chance in eleven, makes the object a "Life" pickup;
 * any other value makes it "Gold", each with its own animation. An "L" contact switches it to
 * animation 2.
 */
using UnityEngine;

public class LifeIsRandom : MonoBehaviour
{
    private Animator anim;
    private int ran = 10;
    void Start()
    {
        anim = transform.GetComponent<Animator>();
        ran = Random.Range(0, 11);
        if (ran > 9)
        {
            transform.tag = "Life";
            anim.SetInteger("anim", 0);
        }
        else
        {
            anim.SetInteger("anim", 1);
            transform.tag = "Gold";
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "L")
        {
            anim.SetInteger("anim", 2);

        }
    }
}
