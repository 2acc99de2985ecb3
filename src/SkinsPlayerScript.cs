using UnityEngine;

/// <summary>
/// The player model shown in the skins panel: allSkins holds one model per skin, in the order of
/// SkinsSettingsScript.Skins.
/// </summary>
public class SkinsPlayerScript : MonoBehaviour {

	public GameObject[]					allSkins;

	public void HideOldSkins() {
		for (int i = 0; i < allSkins.Length; i++) {
			allSkins[i].SetActive(false);
		}
	}

	public void Refresh(SkinsSettingsScript.Skins skin) {
		allSkins[(int)skin].SetActive(true);
	}
}
