using UnityEngine;
using Random = UnityEngine.Random;
public class RandomWalk : MonoBehaviour
{

    public Transform Myself;
    public float Speed = 3f;
    public AnimationClip[] walkAnimation;
    public Status status;

    private Vector3 targetPosition;
    private Vector3 positionFrom1StTime;
    public float delayAtPatrolPointMin = 2f;

    public AnimationClip[] patrolIdleAnimationList;

    private string currentAnimationName;
    private int timethink = 10;

    private float timeToWaitBeforeNextMove;
    private bool isPause1stTime = true;
    private bool wasPause;

    void Start()
    {

        // Falls back to the Status on the same object when none is assigned.
        if (status == null)
        {
            status = gameObject.GetComponent<Status>();
        }

        positionFrom1StTime = transform.position;

    }
   
    void Update()
    {
        // Caps time scale at 1. The physics step is scaled with it, so at 0.05 it becomes 0.001 s
        // and the physics steps per game second stay the same.
        if (Time.timeScale > 1)
            Time.timeScale = 1;
        
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
    }
}
