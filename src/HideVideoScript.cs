using UnityEngine;

public class HideVideoScript : MonoBehaviour {

	void Awake () {
		// Checked once in Awake; the object stays visible unless the flag is exactly 1.
		if(PlayerPrefs.GetInt ("unlock_level_3", 0)==1){
			gameObject.SetActive(false);
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
