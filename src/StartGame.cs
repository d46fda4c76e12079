/*
 * Drives the start menu. Start restores the saved sound switch from PlayerPrefs, writing sound 1
 * and volume 1 on first run, and shows the matching icon. Button handlers start the game, open or
 * close the settings panel through its Animator, quit, and toggle sound. The "sound" key (0 or 1)
 * and the "volume" float are also read by scripts in other scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour {
    //音效
    public AudioSource music;
    //声音图片
   public Image imageSound;
    //关闭声音图片
    public Sprite soundOFF;
    //开启声音图片
    public Sprite soundON;
    //进入设置页面按钮  
    public GameObject setInterface;
    private bool startBool=true;
    // 关闭按钮动画
    private Animator anim;
    //声音开关标志位
    private bool soundBool=true;
    int sound=1;
	void Start () {
        // timeScale is global and the pause menu sets it to 0 before returning here, so it is
        // reset to 1 first.
        Time.timeScale = 1;
        imageSound.sprite = soundON;
        //接收组件
        anim = setInterface.GetComponent<Animator>();
        setInterface.SetActive(false);
        if (PlayerPrefs.HasKey("sound"))
        {
            sound =PlayerPrefs.GetInt("sound");
            
          
        }
        else
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetFloat("volume",1);
        }
        // A stored value other than 0 or 1 leaves soundBool true and the ON icon set above.
        if(sound==0)
        {
            soundBool = false;
            imageSound.sprite = soundOFF;
        }
        else if(sound == 1)
        {
            soundBool = true;
            imageSound.sprite = soundON;
        }

    }
	
	// Update is called once per frame
	void Update () {
        // Volume is reapplied every frame, so a sound toggle or the slider takes effect immediately.
        music.volume = PlayerPrefs.GetInt("sound") * PlayerPrefs.GetFloat("volume");

    }
    public void OnStartGame()
    {
        
       
            // startBool keeps repeated clicks from starting the scene load more than once.
            if (startBool)
            {
                SceneManager.LoadScene("Intro");

                music.Play();
                startBool = false;
            }
     
    }
    public void OnSet()
    {
        
        music.Play();
        setInterface.SetActive(true);
        // The Animator integer 0 selects the panel's opening state; OnClose uses 1.
        anim.SetInteger("anim",0);
    }
    public void OnQuit()
    {
        
        Application.Quit();
        music.Play();
    }
    /// <summary>
    /// Flips the switch and stores it in PlayerPrefs immediately as 0 or 1.
    /// </summary>
    public void OnSound()
    {
        if (soundBool)
        {
            soundBool = false;
            sound = 0;
            PlayerPrefs.SetInt("sound", sound);
            imageSound.sprite = soundOFF;
        }
        else
        {
            soundBool = true;
            sound = 1;
            PlayerPrefs.SetInt("sound", sound);
            imageSound.sprite = soundON;
        }
    }
    public void OnClose()
    {
      
        // Acts only while the panel is active. It sets the Animator integer to 1 but does not
        // deactivate the panel itself.
        if (setInterface.activeSelf)
        {

            music.Play();
            anim.SetInteger("anim",1);
        }

    }
}
