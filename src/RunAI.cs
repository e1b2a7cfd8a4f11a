using UnityEngine;

/// <summary>
/// Moves through points continuously at speed 5, replaying fly at each.
/// </summary>
public class RunAI : MonoBehaviour {
	
	public Transform[] patrolPoint;
	
	NavMeshAgent navAgent;
	
	int destiPoint = 0;
	// Use this for initialization
	void Start () {
		
		navAgent = GetComponent<NavMeshAgent>();
		
		// Without braking the agent keeps its speed; Update moves on once it is within 0.5.
		navAgent.autoBraking = false;

		navAgent.speed = 5;
		GoNextDestination();
	}
	
	// Update is called once per frame
	void Update () {
		
			if(navAgent.remainingDistance <0.5f){
			GoNextDestination();
			}
		
		
		
	}
	
	void GoNextDestination () {
		
		if (patrolPoint.Length == 0) {			
			return;
		}
		animation.Play ("fly");
		navAgent.destination = patrolPoint[destiPoint].position;
		destiPoint = (destiPoint + 1) % patrolPoint.Length;
	}
}
