/*
 * Waits two seconds after the scene starts, then loads the scene named Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine("CountDown");
	}
	
     IEnumerator CountDown()
    {

        yield return new WaitForSeconds(2f);
        Application.LoadLevel("Start");

    }
}
