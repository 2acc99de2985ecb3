using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pickup that hands itself to the player once; the taken flag blocks repeat triggers until
/// LateAllowTaken clears it.
/// </summary>
public class ProjectilScript : MonoBehaviour
{
	// Token: 0x0600004D RID: 77 RVA: 0x00004C48 File Offset: 0x00002E48
	private void Start()
	{
	}

	private void Update()
	{
	}

	// Token: 0x0600004E RID: 78 RVA: 0x00004C4A File Offset: 0x00002E4A
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && !this.taken)
		{
			this.taken = true;
			// Assumes every collider tagged Player carries a PlayerProjectileScript.
			other.GetComponent<PlayerProjectileScript>().TakeProjectile(base.gameObject);
		}
	}

	// Token: 0x0600004F RID: 79 RVA: 0x00004C83 File Offset: 0x00002E83
	public void LateAllowTaken()
	{
		// Re-arms the pickup after 0.2 s so it cannot be caught again on the same contact.
		base.Invoke("CanBeTaken", 0.2f);
	}

	// Token: 0x06000050 RID: 80 RVA: 0x00004C95 File Offset: 0x00002E95
	private void CanBeTaken()
	{
		this.taken = false;
	}

	// Token: 0x04000048 RID: 72
	private bool taken;
}
