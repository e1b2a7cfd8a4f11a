/*
 * Ends a level by polling, starting 10 seconds after Start and then every 2 seconds, comparing the
 * static kill counter with totalEnemy and reading the static Timer.gameOver flag. On a win it
 * records the level as cleared in PlayerPrefs, stops zoom and player input, swaps the game panel
 * for the completion panel and sets timeScale to 0. On time-out it does the same with the failure
 * panel. Both outcomes ask the LevelManager object to show an ad, then stop the polling.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public int totalEnemy;
	/// <summary>
	/// Static, so its value outlives scene loads; Start resets it and isLvlCompleted each time a
	/// level scene starts.
	/// </summary>
	public static int totalKilled = 0;
	public static bool isLvlCompleted = false;
		
		
		  public GameObject completPanal;
		  public GameObject faildPanal;
		  public GameObject  gamePanal;
	public GameObject gunView;
	private GameObject gun;
	private GameObject playerObj;
	/// <summary>
	/// Set by either outcome so that LevelStatus cancels its own repeating call after the first
	/// ending.
	/// </summary>
	bool stop=false;
	
	// Use this for initialization
	void Start () {
		playerObj = GameObject.FindGameObjectWithTag ("Player");
		gun = GameObject.FindGameObjectWithTag ("Gun");
		totalKilled = 0;
		isLvlCompleted = false;
		// Invoke timing follows scaled time, so once an outcome sets timeScale to 0 no further
		// checks are scheduled to run.
		InvokeRepeating("LevelStatus", 10, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


			
		void LevelStatus(){

		// Completes once the kills reach totalEnemy, overshoot included.
		if (totalKilled >= totalEnemy && !Timer.gameOver) {
						Debug.Log("yahoooo level completed" );

					UnlockPref();
					stop = true;
					ShowIntersertialAdds();
					isLvlCompleted = true;
					gun.GetComponent<Gun>().Zooming=false;
					playerObj.GetComponent<FPSInputController>().enabled = false;
					gunView.gameObject.SetActive(false);
					completPanal.SetActive(true);
					gamePanal.SetActive(false);
					Time.timeScale=0;
		}
				// The completion branch needs !gameOver, so the two outcomes exclude each other:
				// if kills reach the target in the same check where time runs out, only this
				// failure branch runs.
				if (Timer.gameOver) {
						Debug.Log("time up! game over");
						stop = true;
					
				gun.GetComponent<Gun>().Zooming=false;
				playerObj.GetComponent<FPSInputController>().enabled = false;
				gunView.gameObject.SetActive(false);
				faildPanal.SetActive(true);
				ShowIntersertialAdds();
					gamePanal.SetActive(false);
					Time.timeScale=0;
				}

				if (stop) {
			 	CancelInvoke("LevelStatus");
				}
		} 

		/// <summary>
		/// Writes clearLvlN = 1 for current level numbers 1 to 10; any other number writes nothing.
		/// LevelOnClick and LevelScript read clearLvl(N-1) to open level N, so currentLevelNo 3
		/// sets clearLvl3 and opens level 4.
		/// </summary>
		void UnlockPref(){

		if (LevelOnClick.currentLevelNo == 1) {
			
			if(PlayerPrefs.GetInt ("clearLvl1")!=1){
				PlayerPrefs.SetInt ("clearLvl1",1);
			}
		}
		
		if (LevelOnClick.currentLevelNo == 2) {
			
			if(PlayerPrefs.GetInt ("clearLvl2")!=1){
				PlayerPrefs.SetInt ("clearLvl2",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 3) {
			
			if(PlayerPrefs.GetInt ("clearLvl3")!=1){
				PlayerPrefs.SetInt ("clearLvl3",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 4) {
			
			if(PlayerPrefs.GetInt ("clearLvl4")!=1){
				PlayerPrefs.SetInt ("clearLvl4",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 5) {
			
			if(PlayerPrefs.GetInt ("clearLvl5")!=1){
				PlayerPrefs.SetInt ("clearLvl5",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 6) {
			
			if(PlayerPrefs.GetInt ("clearLvl6")!=1){
				PlayerPrefs.SetInt ("clearLvl6",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 7) {
			
			if(PlayerPrefs.GetInt ("clearLvl7")!=1){
				PlayerPrefs.SetInt ("clearLvl7",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 8) {
			
			if(PlayerPrefs.GetInt ("clearLvl8")!=1){
				PlayerPrefs.SetInt ("clearLvl8",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 9) {
			
			if(PlayerPrefs.GetInt ("clearLvl9")!=1){
				PlayerPrefs.SetInt ("clearLvl9",1);
			}
		}
		if (LevelOnClick.currentLevelNo == 10) {
			
			if(PlayerPrefs.GetInt ("clearLvl10")!=1){
				PlayerPrefs.SetInt ("clearLvl10",1);
			}
		}
		}

	void ShowIntersertialAdds(){

		// GameObject.Find returns null when no object has this name, so the scene must contain a
		// LevelManager.
		GameObject controll = GameObject.Find("LevelManager");
		controll.SendMessage("calling_admob");

	}
}
