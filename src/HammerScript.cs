/*
 * Loops a hammer strike with a trail and ground particles, and reports any Player-tagged collider
 * entering its trigger as hit, passing this object's name.
 */
using UnityEngine;
using System.Collections;

public class HammerScript : MonoBehaviour {
	public Animator myAnimator;
	public ParticleSystem groundParticles;
	public TrailRenderer trail;
	public float speed=1;
	private bool canHit=true;


	// Use this for initialization
	void Start () {
		print (transform.name);
	}
	
	// Update is called once per frame
	void Update () {
		if (canHit) {
			StartCoroutine ("Hit");
		}
	}

	IEnumerator Hit(){
		// Cleared first so Update starts no second coroutine. With speed 1, a new strike begins
		// about 2.6 seconds after the last.
		canHit = false;
		trail.enabled = true;
		myAnimator.Play ("hit");
		myAnimator.SetBool ("recharge", false);
		yield return new WaitForSeconds (0.4f);
		groundParticles.Play ();
		yield return new WaitForSeconds (0.2f);
		trail.enabled = false;
		yield return new WaitForSeconds (1f);
		myAnimator.SetBool ("recharge", true);
		yield return new WaitForSeconds (speed);
		canHit = true;
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			other.GetComponent<PlayerController>().hit(true, transform.name);
		}

	}
}
