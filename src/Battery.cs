using UnityEngine;

public class Battery : MonoBehaviour
{
    private bool activated;
    private Animator anim;
    public GameObject shells;
    public GameObject kaipao;
    private bool fired = false;
    public glold glold;

    void Start()
    {
        anim = GetComponent<Animator>();
        shells.SetActive(false);
        kaipao.SetActive(false);
        // The coin counter is found by object name, so renaming "Property (1)" breaks this lookup.
        glold = GameObject.Find("Property (1)").GetComponent<glold>();
    }

    // Update is called once per frame
    void Update()
    {
        AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
        if (activated)
        {
            anim.SetInteger("anim", 1);
            // The fired flag makes the shells and kaipao switch on only once, 0.6 s before the end
            // of "paotai_1".
            if (stateInfo.normalizedTime > 1 - 0.6f / stateInfo.length && stateInfo.IsName("paotai_1") && !fired)
            {
                shells.SetActive(true);
                kaipao.SetActive(true);
                fired = true;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Activation costs 2 coins and happens once. With fewer than 2 coins nothing changes, so a
        // later contact can still pay.
        if (collision.tag == "L" && !activated && glold.gold >= 2)
        {
            glold.gold -= 2;
            // Redraws the coin digits after spending.
            glold.OnImg();
            activated = true;
        }
    }
}
