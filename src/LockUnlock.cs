/*
 * Activates a lock object over each of levels 2 to 6 at start when the previous level's clearLvl
 * key is 0, which includes a key never written. It only turns locks on; a lock that is not
 * activated here keeps the state the scene gave it.
 */
using UnityEngine;

public class LockUnlock : MonoBehaviour {

	public GameObject lockLevel2;
	public GameObject lockLevel3;
	public GameObject lockLevel4;
	public GameObject lockLevel5;
	public GameObject lockLevel6;
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("clearLvl1") == 0) {
						lockLevel2.SetActive (true);
				}
		if (PlayerPrefs.GetInt ("clearLvl2") == 0) {
			lockLevel3.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("clearLvl3") == 0) {
			lockLevel4.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("clearLvl4") == 0) {
			lockLevel5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("clearLvl5") == 0) {
			lockLevel6.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
