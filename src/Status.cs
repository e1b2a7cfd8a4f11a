using UnityEngine;

/// <summary>
/// Whether an animal has been shot; set by Gun, read by the animals' movement scripts.
/// </summary>
public class Status : MonoBehaviour {

	public bool isHit;
}
