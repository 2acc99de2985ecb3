using UnityEngine;

/// <summary>
/// Shop panel; promoOn hides the promo tab.
/// </summary>
public class PanelShopScript : MonoBehaviour {

	public static bool					promoOn;
	public GameObject					ongletPromo;

	public void HideOnglet() {
		ongletPromo.SetActive(false);
	}
}
