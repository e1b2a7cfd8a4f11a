/*
 * Handles main-menu clicks by the clicked object's name. Play loads GameLevel through the loading
 * screen, two buttons open a store page, and the sound pair writes the Sound key and swaps which
 * of the two buttons is visible. Exit shows an ad and replaces the menu with a confirm panel,
 * whose yes quits and whose no swaps back. Start needs an object named Controll carrying
 * HeyzapAdding.
 */
using UnityEngine;

public class MainOnClick : MonoBehaviour {

	public GameObject soundOn;
	public GameObject soundOff;

	public GameObject exitPanel;
	public GameObject menuPanel;

	private GameObject controll;
	
	private HeyzapAdding heyzObj;

	// Use this for initialization
	void Start () {
		controll = GameObject.Find("Controll");
		heyzObj = controll.GetComponent<HeyzapAdding>();

		// Sound key: 1 shows the off button, anything else shows the on button.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
						soundOff.SetActive (true);
			soundOn.SetActive (false);
				} else {
						soundOff.SetActive (false);
			soundOn.SetActive(true);
				}
	}

	void OnClick () {
				
				if (name == "btn_play") {
			SceneControll.LoadLevel("GameLevel");
				} else if (name == "btn_more") {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
				} else if (name == "btn_rate") {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
				}  else if (name == "btnsound_on") {
						// The on button is the one visible while sound is on, so clicking it
						// stores 1 (off) and shows the off button; the visible button therefore
						// matches the stored value.
						PlayerPrefs.SetInt ("Sound", 1);
			soundOn.SetActive(false);
			soundOff.SetActive(true);
				} else if (name == "btnsound_off") {
						PlayerPrefs.SetInt ("Sound", 0);
			soundOff.SetActive (false);
			soundOn.SetActive (true);
				}
				
				else if (name == "btn_exit") {
				
						heyzObj.showads ();
						exitPanel.SetActive (true);
						menuPanel.SetActive (false);
				} else if (name == "btn_yes") 
				{
						print (name); 
						Application.Quit ();
				} else if (name == "btn_no") 
				{
						print (name);
						exitPanel.SetActive (false);
						menuPanel.SetActive (true);
				}
		}
}
