using UnityEngine;

/// <summary>
/// Sleep state of a trap or enemy: the sleep boost's DisableEnemy sets it, EnableEnemy clears it.
/// </summary>
public class SleepScript : MonoBehaviour {

	public bool sleep;

	public void DisableEnemy(){
		sleep = true;
	}

	public void EnableEnemy(){
		sleep = false;
	}
}
