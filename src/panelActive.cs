using UnityEngine;

/// <summary>
/// Holds a failed-panel reference and does nothing else.
/// </summary>
public class panelActive : MonoBehaviour {
	public GameObject faildPanal;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	}
