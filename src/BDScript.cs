/*
 * Plays a picture sequence one plan at a time, waiting betweenT[pos] seconds before each step.
 * After the eighth step it hands control to the tutorial panel and starts the music. Skip does the
 * same early and leaves plans[8] shown, so plans needs nine entries and betweenT needs eight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BDScript : MonoBehaviour {

	public GameObject[] plans;
	public GameObject skipButton;
	public static bool isPlaying = false;
	public float[] betweenT;

	public AudioSource music;
	public PanelTutoScript panelTuto;

	private int pos = 0;

	// Use this for initialization
	void Start () {
		// Started by name so that Skip, and the chain itself, can stop it with StopCoroutine using
		// the same name.
		StartCoroutine ("ShowBD");
		isPlaying = true;
	}	
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShowButtonSkip() {
		skipButton.SetActive (true);
		StopCoroutine ("HideSkip");
		StartCoroutine ("HideSkip");
	}

	private IEnumerator HideSkip() {
		yield return new WaitForSeconds (3);
		skipButton.SetActive (false);
	}

	public void Skip() {
		StopCoroutine ("HideSkip");
		StopCoroutine ("ShowBD");
		panelTuto.NextStep ();
		isPlaying = false;
		music.Play ();

		HideAll ();
		plans [8].SetActive (true);
		gameObject.SetActive (false);
	}

	private IEnumerator ShowBD() {
		yield return new WaitForSeconds (betweenT [pos]);
		HideAll ();
		plans [pos+1].SetActive (true);
		pos++;
		if (pos<8) {
			StartCoroutine ("ShowBD");
		} else {
			isPlaying = false;
			panelTuto.NextStep ();
			music.Play ();
			gameObject.SetActive (false);
		}
	}
		
	private void HideAll() {
		foreach (GameObject item in plans) {
			item.SetActive (false);
		}
	}

}
