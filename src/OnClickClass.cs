/*
 * Handles in-game panel buttons. Every click hides acteve and shows inActive, then acts on
 * clickObj's tag. Pause shows an ad, disables player input and zoom, hides the gun view and sets
 * timeScale to 0; resume restores input, the gun view and time. Menu, replay and next each set
 * timeScale back to 1, clear Gun.isFired, and load Main, the current scene or the next numbered
 * level. Start needs a LevelManager object with HeyzapAdding and objects tagged Player and Gun.
 */
using UnityEngine;

public class OnClickClass : MonoBehaviour {

  public GameObject acteve;
  public GameObject inActive;
  public GameObject clickObj;
  public GameObject gunView;

  private HeyzapAdding heyzObj;

  private GameObject controll;

  bool pause;

  private GameObject gun;
  private GameObject playerObj;  
	// Use this for initialization
	void Start () {
		playerObj = GameObject.FindGameObjectWithTag ("Player");
		gun = GameObject.FindGameObjectWithTag ("Gun");
	
		controll = GameObject.Find("LevelManager");
		heyzObj = controll.GetComponent<HeyzapAdding>();
	}

	void OnClick () {

		// This panel swap runs before the tag check, so it happens for every tag, including one
		// matched by no branch.
		acteve.SetActive (false);
		inActive.SetActive (true);

		if(clickObj.gameObject.tag=="pause"){

			heyzObj.showads ();
			gun.GetComponent<Gun>().Zooming=false;
			playerObj.GetComponent<FPSInputController>().enabled = false;
			gunView.gameObject.SetActive(false);
			
			Time.timeScale=0;
		}
		else if(clickObj.gameObject.tag=="resume"){
			// Zooming is not set back here; it stays false from the pause branch.
			playerObj.GetComponent<FPSInputController>().enabled = true;
			gunView.gameObject.SetActive(true);
			Time.timeScale=1;

		}
		else if(clickObj.gameObject.tag=="menu"){

			// LoadLevel takes effect after the current frame, so the resets below still run before
			// the new scene starts.
			Application.LoadLevel("Main");
			Time.timeScale=1;
			Gun.isFired=false;
			
		}
		else if(clickObj.gameObject.tag=="replay"){

			Time.timeScale=1;
			Gun.isFired=false;
			Application.LoadLevel(Application.loadedLevel);

		}
		else if(clickObj.gameObject.tag=="next"){

			Time.timeScale=1;
			Gun.isFired=false;
			Debug.Log(LevelOnClick.currentLevelNo);
			// Maps level N (1 to 9) to scene "N+1" and increments currentLevelNo so that Timer and
			// LevelController in the new scene see the new number. For example, 4 loads "5" and
			// stores 5. At 10 or 0 nothing loads. The clearLvl keys are not read here.
			if(LevelOnClick.currentLevelNo==1){
				Application.LoadLevel("2");
				LevelOnClick.currentLevelNo++;
			}

			else if(LevelOnClick.currentLevelNo==2){
				Application.LoadLevel("3");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==3){
				Application.LoadLevel("4");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==4){
				Application.LoadLevel("5");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==5){
				Application.LoadLevel("6");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==6){
				Application.LoadLevel("7");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==7){
				Application.LoadLevel("8");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==8){
				Application.LoadLevel("9");
				LevelOnClick.currentLevelNo++;
			}
			else if(LevelOnClick.currentLevelNo==9){
				Application.LoadLevel("10");
				LevelOnClick.currentLevelNo++;
			}
				


		}
	}
}
