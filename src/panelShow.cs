/*
 * Ends the round when a collider tagged playerTag, "Lion" by default, enters this trigger. It
 * shows the failure panel, disables input on the object named Player, stops zoom, hides the gun
 * object, the gun view and the pause control, and slows time to half speed.
 */
using UnityEngine;

public class panelShow : MonoBehaviour {


public GameObject faildPanal;
private NavMeshAgent navAgent;
public GameObject pauseObject;

public string playerTag="Lion";
	private GameObject gun;
	private GameObject playerObj;
	bool stop=false;
	public GameObject gunView;
	public GameObject m24Gunn;
	void start () {

	}
	
	void update () {
	
	}

	void HidingGunMethod()
	{
		// Looks the player up by name, where LevelController and OnClickClass find it by the
		// Player tag.
		GameObject.Find ("Player").GetComponent<FPSInputController> ().enabled = false;
		
		m24Gunn.GetComponent<Gun> ().Zooming = false;
		m24Gunn.SetActive (false);
		gunView.SetActive (false);
	}



	void OnTriggerEnter(Collider other)
	{
		if (other.tag == playerTag) {

			Debug.Log("hiitt");
				faildPanal.SetActive (true);
			gunView.gameObject.SetActive(false);	
			HidingGunMethod();
				m24Gunn.SetActive(false);
			pauseObject.SetActive(false);
			// Sets 0.5 rather than 0, so physics and animation keep running at half speed behind
			// the failure panel.
			Time.timeScale=0.5f;

			}
		}


	}
