/*
 * Plays this object's rotation animation, with the clip chosen by dirRotate, at the speed set in
 * the inspector.
 */
using UnityEngine;

public class BladeBoatScript : MonoBehaviour {

	public enum direction {
		left,
		right
	};

	public direction dirRotate;

	public float speed = 1;

	string animLeft = "bladeBoatRotate";
	string animRight = "bladeRotateRight";

	Animator myAnimator;

	// Use this for initialization
	void Awake () {
		myAnimator = GetComponent<Animator> ();
		// Set in Awake so the speed already applies when Start plays the clip.
		myAnimator.speed = speed;
	}


	void Start () {

		if (dirRotate == direction.left) {
			myAnimator.Play (animLeft);
		} else {
			myAnimator.Play (animRight);
		}
	}
	
	// Update is called once per frame
	void Update () {		
	}
}
