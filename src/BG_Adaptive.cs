/*
 * At start, stretches this sprite so it exactly covers the main orthographic camera's view on the
 * current screen.
 */
using UnityEngine;

public class BG_Adaptive : MonoBehaviour
{
    void Start()
    {
        SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();//渲染器
        float spriteWidth = spriteRenderer.bounds.size.x;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float cameraSize = Camera.main.orthographicSize;
        float screenRatio = screenHeight / screenWidth;
        float cameraHeight = cameraSize * 2;
        // Example: orthographicSize 5 on a 1080 x 1920 screen gives height 10, ratio about 1.778
        // and width 5.625 world units.
        float cameraWidth = cameraHeight / screenRatio;
        float scaleX = cameraWidth / spriteWidth;
        if (gameObject.name == "Mosaic")
        {
            transform.localScale = new Vector3(scaleX, cameraHeight / spriteRenderer.bounds.size.y, 1);
        }
        else if (gameObject.name == "burn")
        {
            // Only "burn" can be mirrored: a negative X scale flips it when Player.toward is true.
            // Every branch uses the same Y scale.
            if (Player.toward)
            {
                transform.localScale = new Vector3(-scaleX, cameraHeight / spriteRenderer.bounds.size.y, 1);//-x
            }
            else
            {
                transform.localScale = new Vector3(scaleX, cameraHeight / spriteRenderer.bounds.size.y, 1);
            }
        }
        else
        {
            transform.localScale = new Vector3(scaleX, cameraHeight / spriteRenderer.bounds.size.y, 1);
        }

    }

    // Update is called once per frame
    void Update()
    {
    }
}
