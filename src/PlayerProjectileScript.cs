using UnityEngine;

/// <summary>
/// Carries a projectile picked up by the player: it is parented to the player, above its head.
/// </summary>
public class PlayerProjectileScript : MonoBehaviour {

	public void TakeProjectile(GameObject projectile){
		projectile.transform.parent = transform;
		projectile.transform.localPosition = new Vector3(0, 1f, 0);
	}
}
