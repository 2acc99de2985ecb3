/*
 * Calls Fire on the player's PlayerParticlesScript when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class DetectFireScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.GetComponent<PlayerParticlesScript>().Fire();	
		}
	}
}
