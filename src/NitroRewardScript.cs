/*
 * When enabled, reveals the allNitroGold objects one by one, every framerate seconds, through a
 * coroutine that restarts itself. Update pulses them all two seconds before timeToGetAll elapses
 * and then deactivates the object. For example, with timeToGetAll at 5, the pulse starts at 3
 * seconds and the object hides at 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NitroRewardScript : MonoBehaviour {

	public GameObject[] allNitroGold;
	public Animator[] animNitro;
	public float framerate=0.05f;
	public int timeToGetAll=5;
	float startTime;
	int pos;
	bool pulse;

	void Awake(){
		animNitro=new Animator[allNitroGold.Length];
		for (int i=0;i<allNitroGold.Length;i++){
			animNitro[i]=allNitroGold[i].GetComponentInChildren<Animator>(true);
		}
	}
	// Use this for initialization
	void OnEnable () {
		pos=0;
		pulse=false;
		StartCoroutine("DelayNitro");
		// Uses real time, so the deadline ignores Time.timeScale.
		startTime=Time.realtimeSinceStartup+timeToGetAll;
	}

	IEnumerator DelayNitro(){
		allNitroGold[pos++].SetActive(true);
		yield return new WaitForSeconds(framerate);
		if (pos<allNitroGold.Length){
			StartCoroutine("DelayNitro");
		}
	}

	void Start () {
		
	}
	void Update () {
		if ((!pulse && startTime-2<Time.realtimeSinceStartup)){
			pulse=true;
			for (int i=0;i<animNitro.Length;i++){
				animNitro[i].Play("NitroGoldPulse");
			}
		}
		if (startTime<Time.realtimeSinceStartup){
			gameObject.SetActive(false);
		}
	}
}
