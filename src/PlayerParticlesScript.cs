using UnityEngine;

/// <summary>
/// The player's particles: Fire plays the fire particles.
/// </summary>
public class PlayerParticlesScript : MonoBehaviour {

	public ParticleSystem fireParticles;

	public void Fire(){
		fireParticles.Play();
	}
}
