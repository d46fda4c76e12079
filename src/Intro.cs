using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Any collider entering this trigger loads the next scene, because no tag is checked.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        SceneManager.LoadScene("Loading");//加载下一关
    }
}
