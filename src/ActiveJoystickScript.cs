using UnityEngine;

public class ActiveJoystickScript : MonoBehaviour {

	public GameObject joystickGO;
	// Use this for initialization

	void OnEnable () {
		// This runs on every enable, so the joystick comes back each time this object is shown
		// again.
		joystickGO.SetActive (true);
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
