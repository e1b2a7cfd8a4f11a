/*
 * Keeps a NavMeshAgent on its route only once the static Gun.isFired flag is set. Start begins the
 * route only if that flag is already true, and Update advances to the next patrolPoint, wrapping
 * around, when remainingDistance is 0 and the flag is set. While the flag is set and Status
 * reports no hit, each frame plays run, applies navSpeed and turns autoRepath on.
 */
using UnityEngine;

public class RunSightOutAI : MonoBehaviour {
	public Transform[] patrolPoint;
	public int navSpeed;
	NavMeshAgent navAgent;
	
	int destiPoint = 0;
	// Use this for initialization
	void Start () {
		
		navAgent = GetComponent<NavMeshAgent>();
		
		navAgent.autoBraking = true;


		if (Gun.isFired) {
			GoNextDestination ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(navAgent.remainingDistance ==0 && Gun.isFired){
			GoNextDestination();
		}

		if (Gun.isFired && !GetComponent<Status>().isHit) {
			animation.Play ("run");
			navAgent.speed = navSpeed;
			navAgent.autoRepath = true;
		}
	}
	
	void GoNextDestination () {
		
		if (patrolPoint.Length == 0) {			
			return;
		}
		navAgent.destination = patrolPoint[destiPoint].position;
		// The index wraps, so 2 points are visited 0, 1, 0, 1.
		destiPoint = (destiPoint + 1) % patrolPoint.Length;
	}
}
