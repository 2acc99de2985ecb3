using UnityEngine;

/// <summary>
/// Kills the player or a crab that enters this trigger.
/// </summary>
public class GroundKillScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		// The two checks are independent, so one collider can match both.
		if (other.tag == "Player")
		{
			print ("DETECT PLAYER");

			other.GetComponent<PlayerController> ().ForceHit (transform.name);
		}

		if (other.gameObject.layer == 15 && other.GetComponent<CrabeScript>())
		{
			other.GetComponent<CrabeScript> ().DieFromElement ();
		}
	}
}
