using UnityEngine;
/// <summary>
/// Persistent singleton showing LoadImage while a scene loads.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	private static LoadingScreen instance;

	GameObject loadingScreenImage;
	
	void Awake() {
		loadingScreenImage = GameObject.Find("LoadImage");
		// A later copy from a reloaded scene destroys itself so only the first instance survives.
		if (instance) {
			Destroy(this.gameObject);
			hide();
			return;
		}
		//initialize the script
		instance = this;
		instance.loadingScreenImage.SetActive(false);
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Hides the image on the first frame that loading has finished.
	/// </summary>
	void Update() {
		//check if the level has finished loading
		if(!Application.isLoadingLevel) {
			//now loaded, so hide the loading screen
			hide();
		}
	}
	
	public static void show() {
		if (!InstanceExists())
			return;
		instance.loadingScreenImage.SetActive(true);
	}
	
	public static void hide() {
		if (!InstanceExists())
			return;
		instance.loadingScreenImage.SetActive(false);
	}
	
	private static bool InstanceExists() {
		return instance;
	}
}
