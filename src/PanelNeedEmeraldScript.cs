using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "Not enough gold" pop-up: buys the gold asked for with gems, one gem per 10 gold rounded up,
/// then sends GetBackInfo to the caller so it redraws itself.
/// </summary>
public class PanelNeedEmeraldScript : MonoBehaviour {

	public GameObject					popUp;
	public Text							priceText;
	public Text							goldText;
	public PanelGemsScript				panelGems;

	private GameSettingsScript			settings;
	private GameObject					caller;
	private int							gold;
	private int							price;

	void Awake() {
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}

	void Start() {
		PanelManagerScript.OnEscape += Close;
	}

	void OnDestroy() {
		PanelManagerScript.OnEscape -= Close;
	}

	public void ActivatePopEmerald(int newGold, GameObject newCaller) {
		gold = newGold;
		caller = newCaller;
		// 1 to 10 gold cost 1 gem, 11 to 20 cost 2, and so on.
		price = (gold + 9) / 10;
		goldText.text = gold + string.Empty;
		priceText.text = price + string.Empty;
		popUp.SetActive(true);
	}

	public void Buy() {
		if (settings.MyDiamond >= price) {
			settings.MyDiamond -= price;
			settings.MyGold += gold;
			caller.SendMessage("GetBackInfo");
		} else {
			panelGems.Show();
		}
		Close();
	}

	public void Close() {
		popUp.SetActive(false);
	}
}
