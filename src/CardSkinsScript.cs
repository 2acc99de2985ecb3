using UnityEngine;

/// <summary>
/// One skin's card in the skins panel; its button selects the skin through the panel and marks the
/// card as selected.
/// </summary>
public class CardSkinsScript : MonoBehaviour {

	public SkinsSettingsScript.Skins	skin;
	public PanelSkinsScript				panelSkins;
	public GameObject					selected;

	private SkinsSettingsScript			skinsSettings;

	void Awake() {
		skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
	}

	/// <summary>
	/// True when 10 copies or more are owned and the skin is not unlocked yet.
	/// </summary>
	public bool canBuy {
		get {
			return skinsSettings.GetValueSkins(skin) >= 10 && !skinsSettings.UnlockedSkins(skin);
		}
	}

	public void Select() {
		// The panel clears every card's mark first, so this card's mark is set after.
		panelSkins.SelectSkin(skin);
		selected.SetActive(true);
	}

	public void UnselectSkins() {
		selected.SetActive(false);
	}
}
