using UnityEngine;

public class Flame : MonoBehaviour
{
    public AudioSource music;
    // Use this for initialization
    void Start()
    {
        // An int volume means only 0 or 1 apply; a missing "sound" key mutes.
        music.volume = PlayerPrefs.GetInt("sound");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
