/*
 * Runs the crab component only while this renderer is visible, and never turns it back on once the
 * crab is flagged disabled.
 */
using UnityEngine;

public class BecomeVisibleScript : MonoBehaviour {


	public CrabeScript crabeScript;

	// Use this for initialization
	void Awake () {
	}
	void Start () {
		
	}
	

	void OnBecameVisible(){
		if (crabeScript.disabled){
			return;
		}
		crabeScript.enabled = true;
	}

	void OnBecameInvisible(){
		crabeScript.enabled = false;
	}
}
