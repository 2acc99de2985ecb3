using UnityEngine;

/// <summary>
/// Persistent singleton holding the skins: copies owned, unlocked skins and the selected one, all
/// kept in PlayerPrefs. Every change raises OnValueChange.
/// </summary>
public class SkinsSettingsScript : MonoBehaviour {

	// Every skin name of OneCardScript.card and of OneRewardScript's skin tiers, since both are
	// mapped here by Enum.Parse on the name.
	public enum Skins {
		Render_Base_Skin, Render_Beer_Helmet, Render_Bonnet, Render_Conquistadore, Render_Crown, Render_Eyes,
		Render_Helmet, Render_Hermes_Helmet, Render_Hermit_Crab_Helmet, Render_Inca, Render_Indian,
		Render_Indiana_Jones, Render_Indigene, Render_Jack_Sparrow, Render_Lil_Kraken, Render_One_Piece,
		Render_Pirate, Render_Skull, Render_Tropical_Forest, Render_Unicorn, Render_Zombi
	}

	static bool exist;

	public delegate void RefreshValue();
	public static event RefreshValue OnValueChange;

	/*********************************************/
	/*               UNITY FUNCTION              */
	/*********************************************/
	void Awake() {
		// Same pattern as GameSettingsScript: the first instance survives scene loads.
		if (!exist) {
			exist = true;
			DontDestroyOnLoad(this);
		} else {
			DestroyImmediate(gameObject);
			return;
		}
		OnValueChange += NoNull;
	}

	void NoNull() {

	}

	/*********************************************/
	/*                 FUNCTIONS                 */
	/*********************************************/

	/// <summary>
	/// 2 stars for the epic skins, 1 for the rare ones, 0 for the others.
	/// </summary>
	public int SkinsToStars(Skins skin) {
		if (System.Enum.IsDefined(typeof(OneRewardScript.skinsEpic), skin.ToString())) {
			return 2;
		} else if (System.Enum.IsDefined(typeof(OneRewardScript.skinsRare), skin.ToString())) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Copies owned of that skin, saved under "skin_<name>".
	/// </summary>
	public int GetValueSkins(Skins skin) {
		return PlayerPrefs.GetInt("skin_" + skin, 0);
	}

	public void LootCard(Skins skin, int value) {
		PlayerPrefs.SetInt("skin_" + skin, GetValueSkins(skin) + value);
		OnValueChange();
	}

	public void BuyCardsShop(OneCardScript.card card, int value) {
		LootCard((Skins)System.Enum.Parse(typeof(Skins), card.ToString()), value);
	}

	/// <summary>
	/// The base skin is always unlocked; the others once "unlock_skin_<name>" is 1.
	/// </summary>
	public bool UnlockedSkins(Skins skin) {
		return skin == Skins.Render_Base_Skin || PlayerPrefs.GetInt("unlock_skin_" + skin, 0) == 1;
	}

	public void UnlockThisSkins(Skins skin) {
		PlayerPrefs.SetInt("unlock_skin_" + skin, 1);
		OnValueChange();
	}

	public void SelectSkin(Skins skin) {
		PlayerPrefs.SetInt("selectedSkin", (int)skin);
		OnValueChange();
	}
}
