/*
 * Starts loading the scene at build index 1 in the background when this object starts, yielding
 * each frame until it is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadLevelASync : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (loadLevel ());
	}
	
	AsyncOperation async;

	IEnumerator loadLevel(){
		async = SceneManager.LoadSceneAsync (1);
		while (!async.isDone)  {
			yield return null;
		}
	}
}
