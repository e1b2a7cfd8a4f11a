/*
 * Shows the LoadingScreen image and then loads the named scene; LoadingScreen hides the image once
 * loading has finished.
 */
using UnityEngine;

public class SceneControll : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public static void LoadLevel(string sceneName) {
		LoadingScreen.show();
		Application.LoadLevel(sceneName);
	}
}
