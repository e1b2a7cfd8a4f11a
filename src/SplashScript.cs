/*
 * Waits 1.5 seconds of scaled time after this object starts, then loads the Main scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {

	IEnumerator  Start () {
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Main");
	}
}
