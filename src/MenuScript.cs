/*
 * Draws the main menu in immediate-mode GUI on a 1024x768 layout scaled to the screen. Play, more,
 * rate, a sound toggle and exit sit in one column at x 720, spaced 130 units apart. Each click
 * plays the click clip when Sound is 0. Exit only sets isExit; Update quits on that flag or on
 * Escape, and it stops this object's audio whenever Music is non-zero. Start sets timeScale back
 * to 1, which LevelController may have left at 0.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	const int btnWidth=227;
	const int btnHieght=110;
	float originalWidth = 1024;
	float originalHeight = 768;
	Vector3 scale;
	public GUIStyle btnPlay;
	public GUIStyle btnMore;
	public GUIStyle btnRate;
	public GUIStyle btnExit;
	public GUIStyle btnSoundOn;
	public GUIStyle btnSoundOff;
	public Texture logo;
	public AudioClip btnSoundClip;
	bool isplaying = false;
	private GameObject gameMusic;
		
	
	bool isExit=false;
	
	// Use this for initialization
	void Start () {
		isExit=false;
		Time.timeScale=1;
		isplaying = false;
		// gameMusic is this same object, so Update stops the same AudioSource that plays the click
		// sounds.
		gameMusic = gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		// Music key 0 leaves music alone; any other value stops the menu's own audio source.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			if(!isplaying){
				isplaying=true;
			}
		} else {
			isplaying = false;
			gameMusic.audio.Stop();
			
		}

	  if(Input.GetKeyDown(KeyCode.Escape) || isExit) 
				{
					Application.Quit();
				}
	}
	
	
	void OnGUI(){
		
		scale.x = Screen.width  / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
	

		GUI.DrawTexture (new Rect (130, 40, 530, 260), logo);
		if(GUI.Button(new Rect(720,70,btnWidth,btnHieght),string.Empty,btnPlay))
		{
						if (PlayerPrefs.GetInt ("Sound") == 0) {
								audio.PlayOneShot (btnSoundClip);
						}
			Application.LoadLevel("GameLevel");
		}
		
		
		if(GUI.Button(new Rect(720,200,btnWidth,btnHieght),string.Empty,btnMore))
		{
			if (PlayerPrefs.GetInt ("Sound")==0) {
				audio.PlayOneShot(btnSoundClip);
			}
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
			
		}
		
		if(GUI.Button(new Rect(720,330,btnWidth,btnHieght),string.Empty,btnRate))
		{
			if (PlayerPrefs.GetInt ("Sound")==0) {
				audio.PlayOneShot(btnSoundClip);
			}
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
			
		}
		
		// Each sound button is guarded by the stored value, and the check comes first in the &&,
		// so only the button matching the current setting is drawn at this rect.
		if (PlayerPrefs.GetInt ("Sound")==1 && GUI.Button(new Rect(720,460,btnWidth,btnHieght),string.Empty,btnSoundOff)) {
			PlayerPrefs.SetInt ("Sound", 0);
		}
		// The clip plays before Sound becomes 1, so turning sound off still gives one audible
		// click.
		if (PlayerPrefs.GetInt ("Sound")==0 && GUI.Button(new Rect(720,460,btnWidth,btnHieght),string.Empty,btnSoundOn)) {
			audio.PlayOneShot (btnSoundClip);
			PlayerPrefs.SetInt ("Sound", 1);
		}

		if (GUI.Button(new Rect(720,590,btnWidth,btnHieght),string.Empty,btnExit)) {
			if (PlayerPrefs.GetInt ("Sound")==0) {
				audio.PlayOneShot(btnSoundClip);
			}
			// Quitting is deferred to the next Update, which checks this flag.
			isExit=true;
		}
		
		GUI.matrix = svMat;
	}
}
