/*
 * On a left click, either fades the object named BGM to silence over 1 second and then destroys
 * it, or keeps it alive across scene loads; after that it loads nextScene.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class TextController : MonoBehaviour
{

    public String nextScene;
    public bool isReleaseBGM;
    
    void Start () {}
	
	void Update () {
	    if (Input.GetMouseButtonDown(0))
	    {
	        if (isReleaseBGM)
	        {
	            if (GameObject.Find("BGM"))
	            {
	                // SetUpdate(true) lets the fade run independently of Time.timeScale.
	                GameObject.Find("BGM").GetComponent<AudioSource>().DOFade(0.0f, 1f).SetUpdate(true)
	                    .OnComplete(() => { Destroy(GameObject.Find("BGM")); });
	            }
	        }
	        else
	        {
	            DontDestroyOnLoad(GameObject.Find("BGM"));
	        }
	        
	        Const.loadNextScene(nextScene,true);
	    }
	}
}
