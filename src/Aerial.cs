/*
 * Waits until the base-layer animation's normalized time passes 0.9, then moves the object down 10
 * units per second from then on.
 */
using UnityEngine;

public class Aerial : MonoBehaviour
{
    private Animator anim;
    private bool falling = false;
    void Start()
    {
        anim = transform.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9)
        {
            falling = true;
        }
        if (falling)
        {
            transform.position += Vector3.down * Time.deltaTime * 10;
        }
    }
}
