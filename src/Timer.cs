/*
 * Counts down a per-level time limit once a second, writing each value to timeLabel, and raises
 * the static gameOver flag that LevelController polls. Start reads the limit from
 * LevelOnClick.currentLevelNo, resets the state and then starts the coroutine.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {

	public UILabel timeLabel;
	public static bool gameOver;

	int maxTime;

	int timer;

	bool stop = false;

	// Use this for initialization
	void Start () {

		// Must run before timer = maxTime below, or timer starts at 0 and gameOver is raised on
		// the first frame.
		LevelTime ();

		gameOver=false;
		stop=false;
		timer = maxTime;
	
		StartCoroutine (CountDown());
	}
	
	// Update is called once per frame
	void Update () {
		// With maxTime 20, the label shows 20 after the first second and 1 after the twentieth,
		// when timer becomes 0 and gameOver is set. The loop then runs once more to show 0 and
		// leaves timer at -1.
		if (timer == 0) {
						gameOver = true;
				}
	}

	IEnumerator  CountDown() {

		while(timer>-1) {
			
			yield return new WaitForSeconds(1);
			timeLabel.text = timer.ToString();
			timer--;
		}
	}

	/// <summary>
	/// Level 0 leaves maxTime at 0, so time runs out at once.
	/// </summary>
	public void LevelTime(){

		if (LevelOnClick.currentLevelNo == 1) {
			maxTime=20;
		}
		else if (LevelOnClick.currentLevelNo == 2) {
			maxTime=30;
		}
		else if (LevelOnClick.currentLevelNo == 3) {
			maxTime=30;
		}
		else if (LevelOnClick.currentLevelNo == 4) {
			maxTime=30;
		}
		else if (LevelOnClick.currentLevelNo == 5) {
			maxTime=40;
		}
		else if (LevelOnClick.currentLevelNo == 6) {
			maxTime=50;
		}
		else if (LevelOnClick.currentLevelNo == 7) {
			maxTime=50;
		}
		else if (LevelOnClick.currentLevelNo == 8) {
			maxTime=60;
		}
		else if (LevelOnClick.currentLevelNo == 9 || LevelOnClick.currentLevelNo == 10) {
			maxTime=60;
		}

	}
}
