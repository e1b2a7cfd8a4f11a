/*
 * Moves a NavMeshAgent through patrolPoint in order, wrapping back to the first, and chooses the
 * next point when remainingDistance is exactly 0. While Gun.isFired is true and this object's
 * Status reports no hit, each frame plays the fly animation and switches the agent to baseoffset1
 * and navSpeed with autoRepath off.
 */
using UnityEngine;

public class PatrolAgent : MonoBehaviour {

	


	public Transform[] patrolPoint;
	

	NavMeshAgent navAgent;
	
		public float baseoffset1;
		public int navSpeed;
		int destiPoint = 0;
		// Use this for initialization
		void Start () {
		
		navAgent = GetComponent<NavMeshAgent>();

		navAgent.autoBraking = true;
		
		GoNextDestination();
	}
	
		// Update is called once per frame
		void Update () {
		
		// An exact 0 comparison; autoBraking, set in Start, makes the agent slow to a stop at the
		// point instead of passing through it.
		if(navAgent.remainingDistance ==0){
						GoNextDestination();
		}
				if (Gun.isFired && !GetComponent<Status>().isHit) {
						animation.Play ("fly");
						navAgent.baseOffset = baseoffset1;
						navAgent.speed = navSpeed;
						navAgent.autoRepath = false;


				}
		}

		void GoNextDestination () {
		
		if (patrolPoint.Length == 0) {			
			return;
		}
		
		navAgent.destination = patrolPoint[destiPoint].position;
		// With 3 points the index goes 0, 1, 2, 0 and so on; Start sends the agent to point 0 and
		// leaves the index at 1.
		destiPoint = (destiPoint + 1) % patrolPoint.Length;
	}
}
