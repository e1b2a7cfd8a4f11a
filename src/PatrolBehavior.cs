using UnityEngine;

/// <summary>
/// Walks a spawned enemy's route point by point in a loop, until it is hit.
/// </summary>
public class PatrolBehavior : MonoBehaviour {

	public Transform[] walkPoints;
	public AnimationClip[] patrolWalkAnimationList;
	public float patrolWalkSpeed = 1f;
	public bool isRunnign;

	NavMeshAgent navAgent;
	int destiPoint = 0;

	// Use this for initialization
	void Start () {

		navAgent = GetComponent<NavMeshAgent>();
		navAgent.speed = patrolWalkSpeed;
		GoNextDestination();
	}

	// Update is called once per frame
	void Update () {

		if (GetComponent<Status>().isHit) {
			navAgent.Stop(true);
			return;
		}
		if (navAgent.remainingDistance == 0) {
			GoNextDestination();
		}
	}

	void GoNextDestination () {

		if (walkPoints.Length == 0) {
			return;
		}
		animation.CrossFade(patrolWalkAnimationList[Random.Range(0, patrolWalkAnimationList.Length)].name);
		navAgent.destination = walkPoints[destiPoint].position;
		destiPoint = (destiPoint + 1) % walkPoints.Length;
	}
}
