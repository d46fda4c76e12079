/*
 * Moves the player left and right from two held UI buttons and adds wind and chain-tilt drift to
 * the horizontal speed. It also picks DragonBones animations for walking, idling, jumping,
 * landing, hit and death. Each physics step, FixedUpdate tints the listed body parts, then either
 * plays hit or death clips or runs the ground rays, input movement and the fall gauge. Ground
 * state comes from two downward rays together with the collision callbacks, and is shared through
 * static flags. Statics of PropertyManagement, Weather and PlayerBounds steer this logic.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;

public class Player : MonoBehaviour
{

    /*动画组件*/
    private UnityArmatureComponent _armatureComp;

    /// <summary>
    /// Horizontal speed in units per second. It is rebuilt each step from input, wind and chain
    /// drift and applied at the end of OnControl.
    /// </summary>
    private float move_X;//X坐标
    private float move_Y;//Y坐标
    /// <summary>
    /// Movement flags derived from rightBool and leftBool; the speed and wind code reads these.
    /// </summary>
    private bool left;//左
    private bool right;//右
    /// <summary>
    /// Held flags, set on button press and cleared on release.
    /// </summary>
    private bool leftBool;
    private bool rightBool;
    /// <summary>
    /// True from landing on a tagged platform until both ground rays miss.
    /// </summary>
    private bool platform; //平台标志

    /// <summary>
    /// OnPlayerSpeed sets move_X to plus or minus this.
    /// </summary>
    private float moveSpeed = 3.0f;

    /*按钮*/
    public Button leftButton;
    public Button rightButton;

    /*射线*/
    public GameObject ray_1;
    public GameObject ray_2;
    public LayerMask groundLayer;
    public float rayDistance;
    private bool rayBool;
    /// <summary>
    /// Static copy of platform for other classes to read.
    /// </summary>
    public static bool PlatformBool = false;
    /// <summary>
    /// Set on landing on a chain platform, so standing still there plays the nervous clip; cleared
    /// when both rays miss.
    /// </summary>
    private bool MonsterPlatformBool;

    /*动画名*/
    private const string walk = "walk16";
    private const string idle = "idle";
    private const string nervous = "noob";

    /*坠落死亡*/
    public GameObject Property;//道具
    /// <summary>
    /// Height below which a fall is fatal; each ray-confirmed landing moves it to 20 units below
    /// the player.
    /// </summary>
    private float fallingMax = -25.0f;//坠落最大值
    public static bool fallingDistanceBool;//落地声音响一次

    /// <summary>
    /// Set while touching a chain platform and cleared only when both rays miss; it flips the wind
    /// direction and stops idle speed from being reset.
    /// </summary>
    private bool ChainPlatform;//链平台站立
    private int falling;//last falling
    public RectTransform pointerToThe;//指针容器
    private float pointerToThePosition; //默认Y坐标
    /// <summary>
    /// Set when the gauge reads 20; a fall past fallingMax ends play only once this is set.
    /// </summary>
    private bool pointerToTheBool;//指针显示
    /// <summary>
    /// Active only while airborne; it is toggled from platform every step.
    /// </summary>
    public GameObject downLimit;//底部限制

    /*吹风*/
    public float windSpeed = 0.2f; //风速

    /*方向*/
    public static bool toward;//特殊变量 右为true 左为false

    /*跌落音效*/
    public AudioSource music;//跌落音效
    /// <summary>
    /// Materials of the collected body parts, tinted each step in FixedUpdate.
    /// </summary>
    public List<Material> renderer;
    public List<GameObject> gameObjects;

    private void Start()
    {
        // platform is still false here, so PlatformBool starts false.
        PlatformBool = platform;
        _armatureComp = GetComponent<UnityArmatureComponent>();

        /*注册滑动*/
        EventTriggerListener.Get(leftButton.gameObject).onDown = OnButtonDown;
        // Both buttons share one press handler and one release handler, which tell them apart by
        // the GameObject passed in.
        EventTriggerListener.Get(rightButton.gameObject).onDown = OnButtonDown;

        /*注册松开*/
        EventTriggerListener.Get(leftButton.gameObject).onUp = OnButtonUP;
        EventTriggerListener.Get(rightButton.gameObject).onUp = OnButtonUP;

        /*坠落落地音效*/
        fallingDistanceBool = false;

        /*指针容器初始化*/
        pointerToThe.GetComponent<RectTransform>();
        // Rest height of the gauge pointer; every gauge step is an offset from it.
        pointerToThePosition = pointerToThe.anchoredPosition.y;

        /*底部限制*/
        if(platform == true)
        {
            downLimit.SetActive(false);
        }
        else
        {
            downLimit.SetActive(true);
        }

        toward = false;


        // The stored setting is an integer, so the volume is a whole value such as 0 or 1.
        music.volume = PlayerPrefs.GetInt("sound");

        /*fix消除色素变化渲染 */
        gameObjects = new List<GameObject>();
        renderer = new List<Material>();
        // Iterating a Transform visits direct children only, so only immediate children with these
        // names are collected.
        foreach (UnityEngine.Transform t in gameObject.transform)
        {
            if (t.name == "呆毛" || t.name == "发髻" || t.name == "左绒毛" || t.name == "头发" || t.name == "正常" || t.name == "脸" || t.name == "右绒毛" || t.name == "左小臂" || t.name == "左手" || t.name == "身体" || t.name == "脖子" || t.name == "左脚" || t.name == "鞋子" || t.name == "左腿" || t.name == "右腿" || t.name == "右小臂" || t.name == "右手" || t.name == "披风")
            {
                gameObjects.Add(t.gameObject);
            }
        }

        for (int i = 0; i < gameObjects.Count; i++)
        {
            if (i <= renderer.Count)
            {
               // Renderer.material gives each renderer its own material instance, so the tint does
               // not spread to other objects sharing the material.
               renderer.Add(gameObjects[i].GetComponent<Renderer>().material);
            }
        }

    }

    /*fixed*/
    private void FixedUpdate()
    {

        if (PropertyManagement.allBool == true)
        {
            Color ColorFrom = Color.white;
            Vector4 ColorTo = new Vector4(1f, 0.4f, 0f, 1f);
            float ChangeTime = 1f;
            // PingPong goes from 0 to 1 and back every 2 seconds. At Time.time 1.5 the factor is
            // 0.5, which gives the colour halfway between white and orange.
            float number = Mathf.PingPong(Time.time, ChangeTime) / ChangeTime;
            for (int i = 0; i < renderer.Count; i++)
            {
                renderer[i].color = Color.Lerp(ColorFrom, ColorTo, number);
            }
        }
        else
        {
            for (int i = 0; i < renderer.Count; i++)
            {
                renderer[i].color = Color.white;
            }
        }

        /*受伤播放死亡动画执行受伤动画*/
        if (PropertyManagement.deathBool == true || PropertyManagement.hitBool == true || PropertyManagement.bossBool == true)
        {
            // While any of these flags is set, rays, input and the fall gauge are skipped. With
            // only bossBool set, nothing in this block acts.
            if (PropertyManagement.deathBool == true)
            {
                // Guarded so the death clip starts once and then holds.
                if (_armatureComp.animation.lastAnimationName != "death")
                {
                    _armatureComp.animation.Play("death", 1);
                }
            }
            else
            {
                if (PropertyManagement.hitBool == true)
                {
                    _armatureComp.animation.Play("hit", 1);
                    // hit is cleared right after the animation starts so it plays once per hit, even
                    // when the last clip is still hit; death is not cleared, so movement stays off.
                    PropertyManagement.hitBool = false;
                }
            }
        }
        else {
            // Rays run before movement so platform and the ground flags are current for this
            // step's animations.
            OnRay();
            OnControl();
            //底部限制
            if (platform == true)
            {
                // downLimit is toggled every step so it tracks whether the player is on a
                // platform.
                downLimit.SetActive(false);
            }
            else
            {
                downLimit.SetActive(true);
                // Distance left to the death height, truncated to an integer. After landing at y
                // -3, fallingMax is -23, so the reading is 20 at y -3 and 2 at y -21. The pointer
                // drops 32 units for every 2 units fallen, and odd readings leave it where it was.
                // Using absolute values assumes both heights are negative.
                falling = (int)(Mathf.Abs(fallingMax) - Mathf.Abs(transform.position.y));
                switch (falling)
                {
                    case 2:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 320f);
                        break;
                    case 4:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 288f);
                        break;
                    case 6:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 256f);
                        break;
                    case 8:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 224f);
                        break;
                    case 10:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 192f);
                        break;
                    case 12:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 160f);
                        break;
                    case 14:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 128f);
                        break;
                    case 16:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 96f);
                        break;
                    case 18:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 64f);
                        break;
                    case 20:
                        pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition - 32f);
                        // A reading of 20 comes right after leaving a landing height, which arms
                        // the fatal-fall check below.
                        pointerToTheBool = true;
                        break;
                }

                // Below the death height, once the gauge has reached its last step, the camera
                // stops following and the collider is switched off, so the player drops out of view.
                if (transform.position.y < fallingMax)
                {
                    if (pointerToTheBool == false)
                    {
                        // If the gauge is not yet armed, passing fallingMax only moves the limit
                        // 20 units lower and ends this step.
                        fallingMax = transform.position.y - 20;
                        return;
                    }
                    GameObject.Find("Main Camera").GetComponent<CameraScript>().enabled = false;
                    Boss.stopBool = true;
                    if (Property.activeSelf == true)
                    {

                    }
                    GetComponent<CapsuleCollider2D>().enabled = false;
                    // The fall sound plays once, when the player is 5 units below the camera;
                    // fallingDistanceBool blocks repeats until the next Start.
                    if (transform.localPosition.y < GameObject.Find("Main Camera").transform.localPosition.y - 5)
                    {
                        if (fallingDistanceBool == false)
                        {
                            music.Play();
                        }
                        fallingDistanceBool = true;
                        Debug.Log("死亡");

                    }
                }
            }
        }

    }

    //角色控制器
    private void OnControl()
    {

        if (rightBool == true)
        {
            // Drops any leftover speed in the opposite direction before this step's speed is
            // rebuilt.
            if (move_X < 0)
            {
                move_X = 0;
            }
            /*翻转*/
            _armatureComp._armature.flipX = false;
            toward = false;
            OnPlatformAnim();

            // At the screen edge PlayerBounds sets the border flag, and the speed is held at zero
            // instead of being rebuilt.
            if (PlayerBounds.rightBorder == false)
            {
                right = true;
                OnWeather();
            }
            else
            {
                move_X = 0;
            }
        }
        else
        {
            right = false;
        }

        if (leftBool == true)
        {
            if (move_X > 0)
            {
                move_X = 0;
            }
            /*翻转*/
            _armatureComp._armature.flipX = true;
            toward = true;
            OnPlatformAnim();

            if (PlayerBounds.leftBorder == false)
            {
                left = true;
                OnWeather();
            }
            else
            {
                move_X = 0;
            }
        }
        else
        {
            left = false;
        }

        if (right == false && left == false)
        {
            // Only a walk that has just stopped on a platform switches to a standing clip, so jump
            // and landing clips are not cut short.
            if (platform == true && _armatureComp.animation.lastAnimationName == walk)
            {
                if (MonsterPlatformBool == true)
                {
                    if (_armatureComp.animation.lastAnimationName != nervous)
                    {
                        // GotoAndPlayByTime starts nervous from time 0 and plays it once.
                        _armatureComp.animation.GotoAndPlayByTime(nervous, 0, 1);
                    }
                }
                else
                {
                    if (_armatureComp.animation.lastAnimationName != idle)
                    {
                        _armatureComp.animation.Play(idle, -1);
                    }
                }
            }
            // Standing still still runs the wind, so the player drifts; at either border the speed
            // is zeroed instead.
            if (PlayerBounds.rightBorder == false && PlayerBounds.leftBorder == false)
            {
                OnWeather();
            }
            else
            {
                move_X = 0;
            }
        }


        // Speed is multiplied by Time.deltaTime, which inside FixedUpdate is the fixed step; z is
        // forced to 0.
        transform.localPosition = new Vector3(transform.localPosition.x + move_X * Time.deltaTime, transform.localPosition.y + move_Y * Time.deltaTime, 0);
    }

    /*平台动画*/
    private void OnPlatformAnim()
    {
        // Walk on a platform, jump1 in the air.
        if (platform == true)
        {
            if (_armatureComp.animation.lastAnimationName != walk)
            {
                _armatureComp.animation.Play(walk, -1);
            }
        }
        else
        {
            if (_armatureComp.animation.lastAnimationName != "jump1")
            {
                _armatureComp.animation.Play("jump1", -1);
            }
        }
    }

    /*天气效果*/
    private void OnWeather()
    {
        // OnPlayerSpeed runs first in every branch and resets the base speed; the wind is then
        // added on top.
        if (Weather.rightWind == true)
        {
            OnPlayerSpeed();
            OnWind_R();
        }
        else if (Weather.leftWind == true)
        {
            OnPlayerSpeed();
            OnWind_L();
        }
        else if (Weather.rightWind == false && Weather.leftWind == false)
        {
            OnPlayerSpeed();
        }
    }

    /*吹风 右*/
    private void OnWind_R()
    {
        // Off a chain, right wind adds windSpeed once per step: walking right gives 3 + 0.2 = 3.2,
        // walking left -2.8, and standing 0.2. On a chain the sign flips, so walking right gives
        // 2.8.
        if (ChainPlatform == false)
        {
            //左键
            if (left == true)
            {
                move_X += windSpeed;
            }
            //右待机
            if (right == true || (right == false && left == false))
            {
                move_X += windSpeed;
            }
        }
        else
        {
            // On a chain, OnPlayerSpeed does not reset the speed while standing, so this
            // subtraction builds up by 0.2 every step.
            if (left == true)
            {
                move_X -= windSpeed;
            }
            if (right == true || (right == false && left == false))
            {
                move_X -= windSpeed;
            }
        }
    }
    //吹风 左
    private void OnWind_L()
    {
        // Mirror of OnWind_R with the signs reversed: left wind pushes toward negative x off a
        // chain and toward positive x on one.
        if (ChainPlatform == false)
        {
            //右键
            if (right == true)
            {
                move_X -= windSpeed;
            }
            //左待机
            if (left == true || (right == false && left == false))
            {
                move_X -= windSpeed;
            }
        }
        else
        {
            if (right == true)
            {
                move_X += windSpeed;
            }
            if (left == true || (right == false && left == false))
            {
                move_X += windSpeed;
            }
        }
    }

    /*角色速度*/
    private void OnPlayerSpeed()
    {
        // Standing on a chain keeps move_X as it is, so wind and tilt drift can build up.
        if (right == true)
        {
            move_X = moveSpeed;
        }
        else if (left == true)
        {
            move_X = -moveSpeed;
        }
        else if (right == false && left == false && ChainPlatform == false)
        {
            move_X = 0;
        }
    }

    //碰撞射线
    private void OnRay()
    {   //short hand back Collider2D
        // One ray from each side point, so the player counts as grounded when either side is over
        // a platform.
        RaycastHit2D ray_left = Physics2D.Raycast(ray_1.transform.position, Vector2.down, rayDistance, groundLayer);
        RaycastHit2D ray_right = Physics2D.Raycast(ray_2.transform.position, Vector2.down, rayDistance, groundLayer);
        Debug.DrawRay(ray_1.transform.position, Vector2.down, Color.green);
        Debug.DrawRay(ray_2.transform.position, Vector2.down, Color.green);
        //判断射线标签
        if ((ray_left.collider != null && ray_left.collider.tag == "CommonPlatform" || ray_left.collider != null && ray_left.collider.tag == "WindowPlatform" || ray_left.collider != null && ray_left.collider.tag == "FlamePlatform" || ray_left.collider != null && ray_left.collider.tag == "DisappearPlatform" || ray_left.collider != null && ray_left.collider.tag == "ChainPlatform" || ray_right.collider != null && ray_right.collider.tag == "CommonPlatform" || ray_right.collider != null && ray_right.collider.tag == "WindowPlatform" || ray_right.collider != null && ray_right.collider.tag == "FlamePlatform" || ray_right.collider != null && ray_right.collider.tag == "DisappearPlatform" || ray_right.collider != null && ray_right.collider.tag == "ChainPlatform"))
        {
            // rayBool stays true until both rays miss, so it holds the latest ray result rather
            // than anything about the current contact.
            rayBool = true;
        }
        else if (ray_left.collider == null && ray_right.collider == null)
        {
            // The player is airborne only when both rays miss; a hit on an untagged groundLayer
            // collider changes nothing.
            platform = false;
            PlatformBool = false;
            rayBool = false;
            MonsterPlatformBool = false;
            ChainPlatform = false;
            if (_armatureComp.animation.lastAnimationName != "jump1")
            {
                _armatureComp.animation.Play("jump1", -1);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Contact with any of the five platform tags counts as standing and puts the gauge pointer
        // back at rest.
        if (collision.gameObject.tag == "CommonPlatform" || collision.gameObject.tag == "WindowPlatform" || collision.gameObject.tag == "FlamePlatform" || collision.gameObject.tag == "DisappearPlatform" || collision.gameObject.tag == "ChainPlatform")
        {
            platform = true;
            PlatformBool = true;
            pointerToThe.anchoredPosition = new Vector2(pointerToThe.anchoredPosition.x, pointerToThePosition);
            if (rayBool == true)
            {
                // The death height follows each landing: landing at y -3 sets it to -23.
                fallingMax = transform.position.y - 20;
                if (collision.gameObject.tag == "ChainPlatform")
                {
                    if (MonsterPlatformBool == false)
                    {
                        if (_armatureComp.animation.lastAnimationName != nervous)
                        {
                            _armatureComp.animation.Play(nervous, 1);
                        }
                        MonsterPlatformBool = true;
                    }
                }
                else
                {
                    // jump2 starts from time 0 and plays once as the landing clip.
                    _armatureComp.animation.GotoAndPlayByTime("jump2", 0, 1);
                }
            }
        }
    }

    /*按下*/
    private void OnButtonDown(GameObject go)
    {
        // The pressed GameObject decides which held flag is set; OnButtonUP clears the same flag
        // on release.
        if (go == rightButton.gameObject)
        {
            leftBool = true;
        }
        if (go == leftButton.gameObject)
        {
            rightBool = true;
        }
    }
    /*松开*/
    private void OnButtonUP(GameObject go)
    {
        if (go == rightButton.gameObject)
        {
            leftBool = false;
        }
        if (go == leftButton.gameObject)
        {
            rightBool = false;
        }
    }

    /*碰撞触发*/
    private void OnCollisionStay2D(Collision2D collision)
    {
        /*链碰撞检查*/
        if (collision.gameObject.tag == "ChainPlatform")
        {
            // Set on every contact step and cleared only when both rays miss in OnRay.
            ChainPlatform = true;
            if (Weather.rightWind == false && Weather.leftWind == false)
            {
                // With no wind, the chain's tilt pushes the player: a positive quaternion z gives
                // a negative push. Speed in the opposite direction is first replaced by 0.015, so
                // a speed of 3 becomes -0.03 on the first step. The push then grows by 0.015 each
                // contact step while standing, because OnPlayerSpeed does not reset it on a chain.
                if (collision.transform.rotation.z > 0)
                {
                    if (move_X > 0)
                    {
                        move_X = -0.015f;
                    }
                    move_X -= 0.015f;
                }
                else
                {
                    if (move_X < 0)
                    {
                        move_X = 0.015f;
                    }
                    move_X += 0.015f;
                }
            }
        }
    }
}
