/*
 * Makes an object wander, alternating idle pauses with straight moves to random points near where
 * it stood at Start, with a random idle or walk clip for each phase. Movement freezes while Status
 * reports isHit.
 */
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
    private int walkRadius = 10;

    private float timeToWaitBeforeNextMove;
    private bool isPause1stTime = true;
    private bool wasPause;

    void Start()
    {

        if (status == null)
        {
            status = gameObject.GetComponent<Status>();
        }

        positionFrom1StTime = transform.position;

        // Picks its first point at once, or after a wait at the start point when isPause1stTime.
        wasPause = true;
        if (isPause1stTime)
        {
            Pause();
        }
    }
   
    void Update()
    {
        if (Time.timeScale > 1)
            Time.timeScale = 1;
        
        // Caps timeScale at 1 and scales physics steps with it: at 0.05, fixedDeltaTime becomes
        // 0.001, still 0.02 real seconds per step.
        Time.fixedDeltaTime = 0.02F * Time.timeScale;

        if (status.isHit)
            return;

        if (wasPause)
        {
            timeToWaitBeforeNextMove -= Time.deltaTime;
            if (timeToWaitBeforeNextMove > 0)
                return;
            // Next point: anywhere within walkRadius of the start point, on the ground plane.
            wasPause = false;
            // Integer Random.Range(-10, 10) gives -10 to 9, so x and z offsets span -10 to 9.
            targetPosition = positionFrom1StTime + new Vector3(Random.Range(-walkRadius, walkRadius), 0, Random.Range(-walkRadius, walkRadius));
            PlayAnimation(walkAnimation);
        }

        Myself.position = Vector3.MoveTowards(Myself.position, targetPosition, Speed * Time.deltaTime);
        // Exact equality works because MoveTowards returns the target itself once within one step.
        if (Myself.position == targetPosition)
        {
            Pause();
        }
    }

    void Pause()
    {
        wasPause = true;
        // Float Random.Range includes both ends; with the default 2 the wait is 2 to 4 seconds.
        timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMin * 2);
        PlayAnimation(patrolIdleAnimationList);
    }

    void PlayAnimation(AnimationClip[] list)
    {
        currentAnimationName = list[Random.Range(0, list.Length)].name;
        animation.CrossFade(currentAnimationName);
    }
}
