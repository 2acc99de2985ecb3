using UnityEngine;

/// <summary>
/// The shop's three card slots. The day's cards come from the date (two boosts, one skin); on a
/// new day the slots are restocked and the badge is shown.
/// </summary>
public class ShopCardsScript : MonoBehaviour {

	public OneCardScript				a;
	public OneCardScript				b;
	public OneCardScript				c;
	public GameObject					notif;

	void Start() {
		System.DateTime now = UnbiasedTime.Instance.Now();
		int today = now.Year * 1000 + now.DayOfYear;
		int day = now.DayOfYear;
		// Slots a and b take two different boosts (shield, sleep, speed); slot c one of the skins
		// from Render_Beer_Helmet to Render_Zombi (the base skin is always owned).
		OneCardScript.card cardA = (OneCardScript.card)(day % 3);
		OneCardScript.card cardB = (OneCardScript.card)((day + 1) % 3);
		int firstSkin = (int)OneCardScript.card.Render_Beer_Helmet;
		OneCardScript.card cardC = (OneCardScript.card)(firstSkin + day % ((int)OneCardScript.card.SIZE_ENUM - firstSkin));

		if (PlayerPrefs.GetInt("dayShop", 0) != today) {
			PlayerPrefs.SetInt("dayShop", today);
			a.ResetCard(cardA);
			b.ResetCard(cardB);
			c.ResetCard(cardC);
			notif.SetActive(true);
		} else {
			a.SameCard(cardA);
			b.SameCard(cardB);
			c.SameCard(cardC);
		}
	}

	public void StopNotif() {
		notif.SetActive(false);
	}
}
