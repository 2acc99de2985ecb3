/*
 * Repeats a timed hammer strike that switches a kill trigger on and off, and starts no new strike
 * while the linked sleep script reports sleep.
 */
using UnityEngine;
using System.Collections;

public class HammerTwoScript : MonoBehaviour {
	public Animator myAnimator;
	public ParticleSystem groundParticles;
	public TrailRenderer trail;
	public float speed=1;
	private bool canHit=true;
	public ParticleSystem partciclesSleep;
	public TriggerKillScript boxKill;
	public SleepScript mySleep;
	private bool sleep;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// This only stops new strikes; a Hit already running finishes.
		if(mySleep.sleep){
			return;
		}
		if (canHit) {
			StartCoroutine ("Hit");
		}
	}

	IEnumerator Hit(){

		// The kill trigger stays on through 1.4 seconds of waits before it is disabled. With speed
		// 1, strikes start 2.4 seconds apart.
		boxKill.enabled = true;
		canHit = false;
		trail.enabled = true;
		myAnimator.Play ("HammerHit");
		yield return new WaitForSeconds (0.2f);
		groundParticles.Play ();
		yield return new WaitForSeconds (0.2f);
		trail.enabled = false;
		yield return new WaitForSeconds (1f);
		boxKill.enabled = false;
		myAnimator.CrossFade("HammerIdle", 3.0f);
		yield return new WaitForSeconds (speed);
		canHit = true;
	}


}
