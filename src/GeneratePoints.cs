/*
 * Spawns enemies every three seconds, starting after one second, through whichever spawn method
 * generateMode names, and adds none while three or more objects tagged Enemy exist. Each spawn
 * picks a random ObjectRoot, instantiates a random prefab at its generatePoint, and gives the new
 * object's PatrolBehavior one random route from that root's walkPoints. The modes differ only in
 * movement setup: WalkOnAtATime always walks, WalkAndRun picks walking or running with even odds,
 * and WalkAndfasttiger picks speed the same way but then hands movement to RandomWalk instead.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GeneratePoints : MonoBehaviour
{
    /// <summary>
    /// One route, passed whole to PatrolBehavior.walkPoints.
    /// </summary>
    [System.Serializable]
    public class WalkPoints
    {
        public Transform[] points;
    }

    /// <summary>
    /// A spawn location and the routes its spawns may get; an empty walkPoints array makes
    /// Random.Range(0, 0) return 0 and the index throws.
    /// </summary>
    [System.Serializable]
    public class ObjectRoot
    {
        public WalkPoints[] walkPoints;
        public Transform generatePoint;
    }

    public GameObject[] generateObjects;
    public ObjectRoot[] objectRoot;
    public float walkSpeed = 1f;
    public float runSpeed = 2f;
    public AnimationClip[] walkAnimationList;
    public AnimationClip[] RunAnimationDuck;
    public AnimationClip[] runAnimationList;
    public Timer timer;
    /// <summary>
    /// The spawn mode that Start repeats: WalkOnAtATime, WalkAndRun or WalkAndfasttiger.
    /// </summary>
    public string generateMode = "WalkOnAtATime";

    private int totalObjs2Gen;
    /// <summary>
    /// Counts spawns only; calls that stop at the cap do not increment it.
    /// </summary>
    private int totalGeneratedObjs;

    void Start()
    {
        // InvokeRepeating calls by method name, so generateMode must exactly match one of the
        // three spawn methods; it is read only here.
        InvokeRepeating(generateMode, 1f, 3f);
    }

    void Update()
    {
    }

    void WalkOnAtATime()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        // Cap check, for example: two Enemy objects alive lets a third spawn, three alive skips
        // this tick.
        if (gos.Length >= 3)
        {
            return;
        }

        totalGeneratedObjs++;

        ObjectRoot sel_ObjectRoot = objectRoot[(Random.Range(0, objectRoot.Length))];

        //object generate for1
        GameObject gObj = Instantiate(generateObjects[Random.Range(0, generateObjects.Length)], sel_ObjectRoot.generatePoint.transform.position, Quaternion.identity) as GameObject;

        // Both GetComponent results are dereferenced directly, so each prefab needs PatrolBehavior
        // and RandomWalk.
        PatrolBehavior patralBhvOnly = gObj.GetComponent<PatrolBehavior>();

        //sent walk poi to object for1
        patralBhvOnly.walkPoints = sel_ObjectRoot.walkPoints[(Random.Range(0, sel_ObjectRoot.walkPoints.Length))].points;
        patralBhvOnly.patrolWalkAnimationList = walkAnimationList;
        patralBhvOnly.patrolWalkAnimationList = RunAnimationDuck;

        //sent walk speed to object for1
        patralBhvOnly.patrolWalkSpeed = walkSpeed;
        patralBhvOnly.isRunnign = false;
      
        patralBhvOnly.enabled = true;
        gObj.GetComponent<RandomWalk>().enabled = false;
    }

    void WalkAndRun()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        if (gos.Length >= 3)
        {
            return;
        }


        totalGeneratedObjs++;

        ObjectRoot sel_ObjectRoot = objectRoot[(Random.Range(0, objectRoot.Length))];

        //object generate for1
        GameObject gObj = Instantiate(generateObjects[Random.Range(0, generateObjects.Length)], sel_ObjectRoot.generatePoint.transform.position, Quaternion.identity) as GameObject;

        PatrolBehavior patralBhvOnly = gObj.GetComponent<PatrolBehavior>();

        //sent walk poi to object for1
        patralBhvOnly.walkPoints = sel_ObjectRoot.walkPoints[(Random.Range(0, sel_ObjectRoot.walkPoints.Length))].points;

        // Integer Random.Range excludes the upper bound, so this yields 0 or 1 and the run branch
        // is taken about half the time.
        if (Random.Range(0, 2) == 1)
        {
            patralBhvOnly.patrolWalkAnimationList = runAnimationList;
            patralBhvOnly.patrolWalkSpeed = runSpeed;
            patralBhvOnly .isRunnign = true;
        }
        else
        {
            patralBhvOnly.patrolWalkAnimationList = walkAnimationList;
            patralBhvOnly.patrolWalkAnimationList = RunAnimationDuck;
            patralBhvOnly.patrolWalkSpeed = walkSpeed;
            patralBhvOnly .isRunnign = false;
        }

        patralBhvOnly.enabled = true;
        gObj.GetComponent<RandomWalk>().enabled = false;
    }

    void WalkAndfasttiger()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        if (gos.Length >= 3)
        {
            return;
        }


        totalGeneratedObjs++;

        ObjectRoot sel_ObjectRoot = objectRoot[(Random.Range(0, objectRoot.Length))];

        //object generate for1
        GameObject gObj = Instantiate(generateObjects[Random.Range(0, generateObjects.Length)], sel_ObjectRoot.generatePoint.transform.position, Quaternion.identity) as GameObject;

        PatrolBehavior patralBhvOnly = gObj.GetComponent<PatrolBehavior>();

        //sent walk poi to object for1
        patralBhvOnly.walkPoints = sel_ObjectRoot.walkPoints[(Random.Range(0, sel_ObjectRoot.walkPoints.Length))].points;

        if (Random.Range(0, 2) == 1)
        {
            patralBhvOnly.patrolWalkAnimationList = runAnimationList;
            patralBhvOnly.patrolWalkSpeed = runSpeed;
            patralBhvOnly.isRunnign = true;
        }
        else
        {
            patralBhvOnly.patrolWalkAnimationList = walkAnimationList;
            patralBhvOnly.patrolWalkAnimationList = RunAnimationDuck;
            patralBhvOnly.patrolWalkSpeed = walkSpeed;
            patralBhvOnly.isRunnign = true;
        }

        // RandomWalk wanders around the position it holds at its Start, here the spawn point, so
        // the route and speed set above sit on a disabled PatrolBehavior.
        patralBhvOnly.enabled = false;
        gObj.GetComponent<RandomWalk>().enabled = true;
    }

}
