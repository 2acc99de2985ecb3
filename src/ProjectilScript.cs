/*
 * Lets the first Player-tagged collider that enters the trigger take this object, handing its
 * GameObject to that player's PlayerProjectileScript; taken blocks further pickups until
 * LateAllowTaken clears it 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProjectilScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && !this.taken)
		{
			this.taken = true;
			other.GetComponent<PlayerProjectileScript>().TakeProjectile(base.gameObject);
		}
	}

	public void LateAllowTaken()
	{
		base.Invoke("CanBeTaken", 0.2f);
	}

	private void CanBeTaken()
	{
		this.taken = false;
	}

	private bool taken;
}
