/*
 * Turns on this object's Animator offTime seconds after Start runs.
 */
using UnityEngine;

public class LateAnimatorScript : MonoBehaviour {

	public float offTime;
	private Animator myAnim;
	void Awake(){
		myAnim = GetComponent<Animator> ();
	}
	
	void Start () {
		Invoke ("Late", offTime);
	}

	void Late(){
		myAnim.enabled = true;
	}
}
