/*
 * Draws a level-select grid in immediate-mode GUI on a 1024x768 reference layout scaled to the
 * screen. Level 1 is always a button. Levels 2 to 9 are either a lock texture or a button,
 * depending on whether clearLvl(N-1) is set. A click plays the click clip when sound is on, sets
 * LevelOnClick.currentLevelNo and loads the scene named by the number directly, without the
 * loading screen. A back button returns to Main.
 */
using UnityEngine;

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

		// Each axis is scaled on its own; a 2048x1536 screen gives (2, 2, 1), so Rect(200, 200,
		// 150, 110) is drawn at (400, 400) and is 300x220 pixels, while a 1920x1080 screen gives
		// (1.875, 1.40625) and stretches the layout.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		// The previous matrix is kept so it can be put back at the end of OnGUI and later GUI
		// drawing is not scaled.
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.Box (new Rect (150, 156, 750, 520), string.Empty);

			if (GUI.Button (new Rect(200, 200, 150, 110), string.Empty, level1)) {
				ButtonSound ();
				LevelOnClick.currentLevelNo = 1;
				Application.LoadLevel ("1");
			}

			// Level N opens once clearLvl(N-1) is set, as in LevelOnClick.
			if (PlayerPrefs.GetInt ("clearLvl1") == 0) {
			// With originalHeight 768, y is 384 - 180 = 204, so this lock sits at (450, 204) in
			// reference units. The locks form rows at y 204, 360 and 520 and columns at x 200, 450
			// and 700.
			GUI.DrawTexture (new Rect (450, originalHeight/2-180, 150,110), lockTexture);

			} else {
				// In reference units this is x 1024 - 340 = 684 and y 384 - 50 = 334; the unlocked
				// buttons use columns 564, 684 and 804.
				if (GUI.Button (new Rect (originalWidth-340, originalHeight / 2-50, 100,90), string.Empty, level2)) {
					ButtonSound();
						LevelOnClick.currentLevelNo = 2;
						Application.LoadLevel ("2");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl2") == 0) {
			GUI.DrawTexture (new Rect (700, originalHeight/2-180, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-220, originalHeight/2-50, 100,90), string.Empty, level3)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 3;
						Application.LoadLevel ("3");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl3") == 0) {
			GUI.DrawTexture (new Rect (200, 360, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-460, originalHeight/2+50, 100,90), string.Empty, level4)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 4;
						Application.LoadLevel ("4");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl4") == 0) {
			GUI.DrawTexture (new Rect (450, 360, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-340, originalHeight/2+50, 100,90), string.Empty, level5)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 5;
						Application.LoadLevel ("5");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl5") == 0) {
			GUI.DrawTexture (new Rect (700, 360, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-220, originalHeight/2+50, 100,90), string.Empty, level6)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 6;
						Application.LoadLevel ("6");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl6") == 0) {
			GUI.DrawTexture (new Rect (200, 520, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-460, originalHeight/2+150, 100,90), string.Empty, level7)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 7;
						Application.LoadLevel ("7");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl7") == 0) {
			GUI.DrawTexture (new Rect (450, 520, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-340,  originalHeight/2+150, 100,90), string.Empty, level8)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 8;
						Application.LoadLevel ("8");
				}
			}
		
			if (PlayerPrefs.GetInt ("clearLvl8") == 0) {
			GUI.DrawTexture (new Rect (700, 520, 150,110), lockTexture);
			} else {
				if (GUI.Button (new Rect (originalWidth-220,    originalHeight/2+150, 100,90), string.Empty, level9)) {
					ButtonSound ();
						LevelOnClick.currentLevelNo = 9;
						Application.LoadLevel ("9");
				}
			}
		
		// Drawn on every pass whatever the lock state, and it plays no click sound.
		if (GUI.Button (new Rect (50, 50, 130, 80), string.Empty, btnback)) {
			Application.LoadLevel ("Main");
		}
		
		GUI.matrix = svMat;
	}
	/// <summary>
	/// GetInt returns 0 for a key that was never written, so sound counts as on until a menu stores
	/// 1; the clip plays through this object's AudioSource.
	/// </summary>
	private void ButtonSound() {
		// Sound key 0 means sound on; MainOnClick stores the same setting, 1 meaning off.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
				audio.PlayOneShot (btnSoundClip);
		}
	}
}
