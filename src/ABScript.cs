using UnityEngine;

public class ABScript : MonoBehaviour {


	public static ABScript instance;
	public bool choosen = false;
	private static bool exist = false;
	// Use this for initialization
	void Awake () {
		// The static flag outlives scene loads, so only the first copy persists and sets instance;
		// later copies destroy themselves first.
		if (!exist) {
			// this is the first instance - make it persist
			exist = true;
			DontDestroyOnLoad (this.gameObject);
		} else {
			// this must be a duplicate from a scene reload - DESTROY!
			DestroyImmediate (this.gameObject);
			return;
		}
		instance = this;

		if (PlayerPrefs.GetInt ("CHOOSEN", 0) == 1) {
			instance.choosen = true;
		} 
	}
}
