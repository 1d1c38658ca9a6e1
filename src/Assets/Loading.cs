/*
 * As soon as this object starts, begins loading in the background the scene whose name is held in
 * Const.nextSceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loading : MonoBehaviour {

	void Start () {
	    StartCoroutine(loadScene());
	}
	
    IEnumerator loadScene()
    {
        AsyncOperation async = Application.LoadLevelAsync(Const.nextSceneName);
        yield return async;
    }

}
