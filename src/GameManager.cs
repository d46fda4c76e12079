/*
 * Pauses the game behind a newbie guide at start: the guide is shown, the audio source is stopped
 * and timeScale is set to 0. OnNewbieGuide reverses this by resuming time, hiding the guide and
 * starting both audio sources.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject newbieGuide;
    public AudioSource audioSource;
    public AudioSource music;
    private bool newbieGuideBool = true;
    void Start()
    {
        if (!newbieGuide.activeSelf)
        {
            newbieGuide.SetActive(true);
        }
        audioSource.Stop();
        if (newbieGuideBool)
        {
            Time.timeScale = 0;
        }
        audioSource.volume = PlayerPrefs.GetFloat("volume");
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnNewbieGuide()
    {
        Time.timeScale = 1;
        newbieGuide.SetActive(false);
        audioSource.Play();
        music.Play();
    }

}
