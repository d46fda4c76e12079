using UnityEngine;

public class PlayerBounds : MonoBehaviour
{
    private float minX;
    private float maxX;
    public static bool leftBorder = false;
    public static bool rightBorder = false;

    private void Start()
    {
        // The screen corners give the horizontal limits in world space, which are compared with
        // the world position, so they hold while a chain platform carries the player too.
        Vector3 tr = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
        Vector3 br = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        minX = br.x;
        maxX = tr.x;
        leftBorder = false;
        rightBorder = false;
    }

    private void Update()
    {
        //左边界
        if (gameObject.transform.position.x <= minX)
        {
            // The position is clamped and the static flag tells Player to drop the speed into the
            // wall.
            Vector3 v = gameObject.transform.position;
            v.x = minX;
            gameObject.transform.position = v;
            Debug.Log("左屏幕边界");
            leftBorder = true;
        }
        else
        {
            leftBorder = false;
        }

        //右边界
        if (gameObject.transform.position.x >= maxX)
        {
            Vector3 v = gameObject.transform.position;
            v.x = maxX;
            gameObject.transform.position = v;
            Debug.Log("右屏幕边界");
            rightBorder = true;
        }
        else{
            rightBorder = false;
        }
    }
}
