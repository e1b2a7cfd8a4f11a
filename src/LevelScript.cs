using UnityEngine;

/// <summary>
/// Older OnGUI level menu scaled from a 1024x768 layout.
/// </summary>
public class LevelScript : MonoBehaviour {

	float originalWidth = 1024;
	float originalHeight = 768;
	Vector3 scale;
	public GUIStyle level1;
	public GUIStyle level2;
	public GUIStyle level3;
	public GUIStyle level4;
	public GUIStyle level5;
	public GUIStyle level6;
	public GUIStyle level7;
	public GUIStyle level8;
	public GUIStyle level9;
	public GUIStyle btnback;
	public static int levelNumber;
	public Texture lockTexture;
	public AudioClip btnSoundClip;
	// Use this for initialization
	void Start () {
		levelNumber = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){

		// Example: on 2048x1536 both factors are 2, so every Rect below doubles.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.Box (new Rect (150, 156, 750, 520), string.Empty);

			if (GUI.Button (new Rect(200, 200, 150, 110), string.Empty, level1)) {
				ButtonSound ();
				levelNumber = 1;
				Application.LoadLevel ("1");
			}

			// Uses LevelN keys and the GamePlay scene, not the clearLvlN keys and numbered scenes
			// of LevelOnClick.
			if (PlayerPrefs.GetInt ("Level2") == 0) {
			// Locked icons sit on a 3-column grid at x 200, 450, 700 while unlocked buttons use
			// other positions and sizes.
			GUI.DrawTexture (new Rect (450, originalHeight/2-180, 150,110), lockTexture);

			} else {
				if (GUI.Button (new Rect (originalWidth-340, originalHeight / 2-50, 100,90), string.Empty, level2)) {
					ButtonSound();
						levelNumber = 2;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level3") == 0) {
			GUI.DrawTexture (new Rect (700, originalHeight/2-180, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-220, originalHeight/2-50, 100,90), string.Empty, level3)) {
					ButtonSound ();
						levelNumber = 3;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level4") == 0) {
			GUI.DrawTexture (new Rect (200, 360, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-460, originalHeight/2+50, 100,90), string.Empty, level4)) {
					ButtonSound ();
						levelNumber = 4;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level5") == 0) {
			GUI.DrawTexture (new Rect (450, 360, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-340, originalHeight/2+50, 100,90), string.Empty, level5)) {
					ButtonSound ();
						levelNumber = 5;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level6") == 0) {
			GUI.DrawTexture (new Rect (700, 360, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-220, originalHeight/2+50, 100,90), string.Empty, level6)) {
					ButtonSound ();
						levelNumber = 6;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level7") == 0) {
			GUI.DrawTexture (new Rect (200, 520, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-460, originalHeight/2+150, 100,90), string.Empty, level7)) {
					ButtonSound ();
						levelNumber = 7;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level8") == 0) {
			GUI.DrawTexture (new Rect (450, 520, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-340,  originalHeight/2+150, 100,90), string.Empty, level8)) {
					ButtonSound ();
						levelNumber = 8;
						Application.LoadLevel ("GamePlay");
				}
			}
		
			if (PlayerPrefs.GetInt ("Level9") == 0) {
			GUI.DrawTexture (new Rect (700, 520, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-220,    originalHeight/2+150, 100,90), string.Empty, level9)) {
					ButtonSound ();
						levelNumber = 9;
						Application.LoadLevel ("GamePlay");
				}
			}
		
		if (GUI.Button (new Rect (50, 50, 130, 80), string.Empty, btnback)) {
			Application.LoadLevel ("Main");
		}
		
		// Restores the matrix so later GUI drawing this frame is unscaled.
		GUI.matrix = svMat;
	}
	private void ButtonSound() {
		// Sound key 0 means sound on here; MainOnClick stores its own setting under lowercase
		// sound with 1 meaning off.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
				audio.PlayOneShot (btnSoundClip);
		}
	}
}
