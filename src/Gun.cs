using UnityEngine;

/// <summary>
/// The player's gun: the fire button marks a shot and hits what lies along the gun's forward.
/// </summary>
public class Gun : MonoBehaviour {

	public static bool isFired;
	public bool Zooming;

	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown ("Fire1")) {
			isFired = true;
			RaycastHit hit;
			if (Physics.Raycast (transform.position, transform.forward, out hit)) {
				// An animal counts one kill, on its first hit only.
				Status status = hit.collider.GetComponent<Status> ();
				if (status && !status.isHit) {
					status.isHit = true;
					LevelController.totalKilled++;
				}
				if (hit.collider.GetComponent<BulletCounter> ()) {
					BulletCounter.bulletConter++;
				}
			}
		}
	}
}
