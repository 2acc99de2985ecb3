/*
 * Forwards a trigger entered by a Player-tagged collider to parentGo, calling the method named
 * nameFonction with the argument 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class OnTriggerChildScript : MonoBehaviour {

	public GameObject parentGo;
	public string nameFonction;
	


	// Use this for initialization
	void Awake () {
		
	}
	
	void Start () {
		
	}

	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.tag=="Player"){
			parentGo.SendMessage(nameFonction,1);
		}
	}
}
