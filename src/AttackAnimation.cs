/*
 * Reacts when a collider tagged targetTag enters this trigger: it turns to face that collider,
 * cross-fades into a random attack clip, halts its NavMeshAgent, swaps source on for SceneSound,
 * and slows time.
 */
using UnityEngine;

public class AttackAnimation : MonoBehaviour {
    public AnimationClip[] attackAnimation;
    public GameObject source;
    public GameObject SceneSound;
    public string targetTag = "Lion";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == targetTag)
        {
            Debug.Log("animation");
            source.SetActive(true);
            SceneSound.SetActive(false);
            // The facing vector keeps any height difference, so the body can tilt.
            transform.forward = other.transform.position - transform.position;

            animation.CrossFade(attackAnimation[Random.Range(0, attackAnimation.Length)].name, 0.2f, PlayMode.StopAll);

            rigidbody.freezeRotation = true;
            gameObject.GetComponent<NavMeshAgent>().Stop(true);
            
            gameObject.GetComponent<NavMeshAgent>().speed = 0;

            // Time runs at one twentieth speed from here on.
            Time.timeScale = 0.05f;
        }
     
   }
}
