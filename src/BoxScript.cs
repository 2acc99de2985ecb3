using UnityEngine;

/// <summary>
/// A box of the level: the TNT smash sends it "Explode", which breaks it as a touch does.
/// </summary>
public abstract class BoxScript : MonoBehaviour {

	public abstract void Explode();
}
