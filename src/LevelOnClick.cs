/*
 * Handles level-select clicks by the clicked object's name. btnLevel1 always loads scene "1".
 * btnLevelN, for N from 2 to 10, loads scene "N" only when clearLvl(N-1) is 1. Before loading, it
 * stores N in the static currentLevelNo, which LevelController, Timer and OnClickClass read for
 * the clear key, the time limit and the next scene. Loads go through SceneControll so the loading
 * image shows.
 */
using UnityEngine;

public class LevelOnClick : MonoBehaviour {
	public static int currentLevelNo;
	// Use this for initialization
	void Start () {
		// Start runs when the select scene loads, so the number is 0 until a button sets it; level
		// scenes then read the value set here.
		currentLevelNo = 0;
	}


	void OnClick () {

		Debug.Log (gameObject.name);
		if (name == "btnLevel1") {
			currentLevelNo = 1;
						Debug.Log (currentLevelNo);
			SceneControll.LoadLevel ("1");
				} else if (name == "btnLevel2") {
			// A click on a locked level does nothing: no scene loads and currentLevelNo keeps its
			// old value.
			if(PlayerPrefs.GetInt ("clearLvl1")==1){
				currentLevelNo = 2;
				SceneControll.LoadLevel ("2");
				}
			} else if (name == "btnLevel3") {
				if(PlayerPrefs.GetInt ("clearLvl2")==1){
				currentLevelNo = 3;
				SceneControll.LoadLevel ("3");
				}
		} else if (name == "btnLevel4") {
			if(PlayerPrefs.GetInt ("clearLvl3")==1){
				currentLevelNo = 4;
				SceneControll.LoadLevel ("4");
			}
		} else if (name == "btnLevel5") {
			if(PlayerPrefs.GetInt ("clearLvl4")==1){
				currentLevelNo = 5;
				SceneControll.LoadLevel ("5");
			}
				} else if (name == "btnLevel6") {
			if(PlayerPrefs.GetInt ("clearLvl5")==1){
				currentLevelNo = 6;
				SceneControll.LoadLevel ("6");
			}
				} else if (name == "btnLevel7") {
			if(PlayerPrefs.GetInt ("clearLvl6")==1){
				currentLevelNo = 7;
				SceneControll.LoadLevel ("7");
			}
				} else if (name == "btnLevel8") {
			if(PlayerPrefs.GetInt ("clearLvl7")==1){
				currentLevelNo = 8;
				SceneControll.LoadLevel ("8");
			}
				} else if (name == "btnLevel9") {
			if(PlayerPrefs.GetInt ("clearLvl8")==1){
				currentLevelNo = 9;
				SceneControll.LoadLevel ("9");
			}
				} else if (name == "btnLevel10") {
			if(PlayerPrefs.GetInt ("clearLvl9")==1){
				currentLevelNo = 10;
				SceneControll.LoadLevel ("10");
			}
				} else if (name == "btnBack") {
						SceneControll.LoadLevel ("Main");
				}
		}
}
