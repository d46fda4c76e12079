/*
 * On contact with an "L"-tagged collider, disables its own box collider so it reacts once, and
 * switches to animation 1. When the "Gold_1" state finishes, it re-enables the collider and
 * deactivates itself. The object is then ready to trigger again if it is reactivated.
 */
using UnityEngine;
using UnityEngine.UI;
public class L : MonoBehaviour
{
    private bool triggered = false;
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = transform.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered)
        {
            anim.SetInteger("anim", 1);
            AnimatorStateInfo Gold = anim.GetCurrentAnimatorStateInfo(0);
            if (Gold.normalizedTime >= 1 && Gold.IsName("Gold_1"))
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = true;
                gameObject.SetActive(false);
            }

        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "L")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            triggered = true;
        }
    }
}
