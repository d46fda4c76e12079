using UnityEngine;

public class Bocca : MonoBehaviour
{
    public AudioSource music;
    // Use this for initialization
    void Start()
    {
        music = GetComponent<AudioSource>();
        // GetInt gives a whole number, so only 0 and 1 make sense as volume. A missing "sound" key
        // reads as 0 and mutes.
        music.volume = PlayerPrefs.GetInt("sound");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
