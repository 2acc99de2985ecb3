/*
 * Plays the BossDoorOpen animation whenever any collider enters this object's trigger.
 */
using UnityEngine;

public class BossDoorScript : MonoBehaviour { 
	
	private Animator myAnimator;

	void Awake(){
		myAnimator = GetComponent<Animator> ();
	}

	void Start () {
	}
	void Update () {
	}

	void OnTriggerEnter(Collider other){
		myAnimator.Play ("BossDoorOpen");
	}
}
