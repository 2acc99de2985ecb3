/*
 * Animates a character in when it comes on camera: three seconds after it becomes visible it plays
 * Emergence, and one second later it pops the chat image. Leaving the camera cancels any pending
 * sequence and plays both hide animations at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BenardVisibleScript : MonoBehaviour {

	public float delai = 1f;

	public Animator myAnimator;
	public Animator imageAnim;

	// Use this for initialization
	void Start () {
		
	}
	

	void OnBecameVisible(){
		print ("visible");
		StopCoroutine ("LateVisible");
		StartCoroutine ("LateVisible");
	}

	void OnBecameInvisible(){
		
		print ("INVI");
		StopCoroutine ("LateVisible");
		myAnimator.Play ("Disappearance");
		imageAnim.Play ("hideChat");

	}

    IEnumerator LateVisible(){
		yield return new WaitForSeconds (3f);
		myAnimator.Play ("Emergence");
		yield return new WaitForSeconds (1f);
		imageAnim.Play ("popChat");
    }


}
