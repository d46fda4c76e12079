/*
 * Starts an asynchronous load of the GamePlay scene as soon as this component starts, and logs the
 * load progress as a percentage every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading :MonoBehaviour {
    float time;
    float fps = 10f;

	// Use this for initialization
	void Start () {
        StartCoroutine(loadScene());
    }
    //异步加载,且不能打断,不能快进
    IEnumerator loadScene()
    {
      async=  SceneManager.LoadSceneAsync("GamePlay");
        yield return async;
    }
    private void OnGUI()
    {
     
    }
	// Update is called once per frame
	void Update () {
        // AsyncOperation.progress runs from 0 to 1, so 0.45 is logged as 45; the int cast
        // truncates any fraction.
        progress =(int)( async.progress*100);
        Debug.Log("sampleuser"+ progress);

    }

    public Texture2D[]  animations;
    private int nowFram;
    private  AsyncOperation async;
    private int progress;
}
