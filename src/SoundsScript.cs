using UnityEngine;

/// <summary>
/// Interface sounds of a level, played by index.
/// </summary>
public class SoundsScript : MonoBehaviour {

	public AudioSource[] sounds;

	public void PLayButton(int i){
		sounds[i].Play();
	}
}
