using UnityEngine;
using UnityEngine.SceneManagement;

public class Suspended : MonoBehaviour {

    // 暂停
    private bool suspendedBool;
    public GameObject a;
    public AudioSource music;
    private Animator anim;
	void Start () {
        a.SetActive(false);
        music.volume = PlayerPrefs.GetInt("sound");
        anim = a.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnSuspended()
    {
        if (!suspendedBool)
        {
            // timeScale 0 freezes deltaTime-driven movement. The suspendedBool guard keeps repeated
            // pause or resume presses from acting twice.
            Time.timeScale = 0;
            suspendedBool = true;
            a.SetActive(true);
        }

    }
    public void OnRestore()
    {
        if (suspendedBool)
        {
            music.Play();
            Time.timeScale = 1;
            suspendedBool = false;
            a.SetActive(false);
        }
        
    }
    public void OnQuit()
    {
        music.Play();
        Application.Quit();
    }
    public void OnStart()
    {
        music.Play();
        SceneManager.LoadScene("Start");
    }
}
