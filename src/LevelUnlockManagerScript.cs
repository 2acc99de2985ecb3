using UnityEngine;

/// <summary>
/// The map's level locks: locks[0] is level 1's lock, locks[n - 1] level n's. A lock is opened by
/// hiding it.
/// </summary>
public class LevelUnlockManagerScript : MonoBehaviour {

	public GameObject[]					locks;

	void Start() {
		// Level 1 is always open; the others open once "unlock_level_<n>" is 1.
		for (int i = 0; i < locks.Length; i++) {
			if (i == 0 || PlayerPrefs.GetInt("unlock_level_" + (i + 1), 0) == 1) {
				locks[i].SetActive(false);
			}
		}
	}

	public void ForceUnlock(int level) {
		PlayerPrefs.SetInt("unlock_level_" + level, 1);
		locks[level - 1].SetActive(false);
	}
}
