/*
 * Destroys this object once the shared counter bulletConter reaches two, and destroys helibullet
 * after lifetime seconds unless its collider is tagged Player_.
 */
using UnityEngine;

public class BulletCounter : MonoBehaviour {

     public static int bulletConter;
    public Transform helibullet;
    public float lifetime = 2f;

    void Start()
    {
        bulletConter = 0;
    }

	void Update () {

		if (bulletConter >= 2)
        {
            Destroy(gameObject);

            Debug.Log("hit  bullet heli");

        }
        if (helibullet.collider.tag =="Player_")
        {
            Debug.Log("player die");
        }
        else 
            Destroy(helibullet.gameObject, lifetime);
	}
}
