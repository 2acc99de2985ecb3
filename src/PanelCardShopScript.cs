/*
 * Shows a shop card for a boost (shield, sleep, speed) or a skin and sells its remaining stock for
 * gold, either one unit at a time or all at once. ShowPanel reads how many units are left for the
 * card from the PlayerPrefs key "cards_" plus the card id, sets maxQuantity, fills the texts and
 * icons, and works out smallPrice and bigPrice from a base price and how many units are already
 * gone. The buy methods lower that stock, save it, charge gold, redraw through ShowPanel, and then
 * pass the units to AddToStock, which raises a boost counter or hands skins to
 * SkinsSettingsScript. If the player has too little gold, the emerald panel opens instead.
 */
using UnityEngine;
using UnityEngine.UI; // <--- indispensable pour manipuler les Text

public class PanelCardShopScript : MonoBehaviour {


	public Animator						myAnimator;
	public GameObject					popUp;
	public Text							nameItem;
	public Text							kind;
	public Text							priceSmall;
	public Text							nameSmall;
	public Text							priceBig;
	public Text							nbrBig;
	public Text							nameBig;
	public Image[]						iconItem;
	public Text							quantityTxt;
	public Image						backgroundSmall;
	public Image						backgroundBig;
	public Material						uiGrey;
	public GameObject[]					allStars;
	public GameObject					slider;
	public PanelNeedEmeraldScript		panelNeedEmerald;
	public Color[]						color;
	public SkinsSliderScript			sliderSkin;




	/// <summary>
	/// Units still for sale on the current card. 3 is both the starting field value and the
	/// PlayerPrefs default for a card never bought from.
	/// </summary>
	private int							quantity = 3;
	/// <summary>
	/// 30 for boosts and 10 for skins; maxQuantity minus quantity is the number of units already
	/// bought, which drives both prices.
	/// </summary>
	private int							maxQuantity;
	private OneCardScript.id			currID;
	private OneCardScript.card			currCard;
	private GameSettingsScript			settings;
	private int							smallPrice;
	private int							bigPrice;
	private SkinsSettingsScript			skinsSettings;

	//		******************** INIT **********************


	void Awake () {
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
	}

	void Start() {
		PanelManagerScript.OnEscape += HidePanel;
	}

	
	void OnDestroy() {
		PanelManagerScript.OnEscape -= HidePanel;
	}



	
	//		******************** FUNCTIONS **********************


	
	
	public void ShowPanel(OneCardScript.card newCard, OneCardScript.id newID) {

		popUp.SetActive(true);
		myAnimator.Play("popUpPanelUpgrade", 0, 0f);
		currID = newID;
		currCard = newCard;
		// Stock is kept per card id, so reopening the panel for another card loads that card's own
		// count.
		quantity = PlayerPrefs.GetInt("cards_" + currID, 3);
		// One panel serves every card, so this clears any grey material a sold-out card left
		// behind.
		backgroundSmall.material = null;
		backgroundBig.material = null;
		NormalSizeIcon();
		HideAllStars();
		if (newCard == OneCardScript.card.shield) {     // Shield card
			maxQuantity = 30;
			slider.SetActive(false);
			kind.text = LanguageScript.get_string(LanguageScript.Title.boost);
			kind.color = color[2];
			smallPrice = calculateSmallPrice (100);
			bigPrice = calculatePrice (100);
			priceSmall.text = smallPrice + string.Empty;
			nameSmall.text = LanguageScript.get_string(LanguageScript.Title.shield);
			nameItem.text = LanguageScript.get_string(LanguageScript.Title.shield);
			priceBig.text = bigPrice + string.Empty;
			nbrBig.text = quantity + string.Empty;
			nameBig.text = LanguageScript.get_string(LanguageScript.Title.shield);
			quantityTxt.text = quantity + string.Empty;
            ChangeIcon("shield");
		} else if (newCard == OneCardScript.card.sleep) {     // Sleep card
			maxQuantity = 30;
			slider.SetActive(false);
			kind.text = LanguageScript.get_string(LanguageScript.Title.boost);
			kind.color = color[2];
			smallPrice = calculateSmallPrice (100);
			bigPrice = calculatePrice (100);
			priceSmall.text = smallPrice + string.Empty;
			nameSmall.text = LanguageScript.get_string(LanguageScript.Title.sleep);
			nameItem.text = LanguageScript.get_string(LanguageScript.Title.sleep);
			priceBig.text = bigPrice + string.Empty;
			nbrBig.text = quantity + string.Empty;
			nameBig.text = LanguageScript.get_string(LanguageScript.Title.sleep);
			quantityTxt.text = quantity + string.Empty;
            ChangeIcon("sleep");
        } else if (newCard == OneCardScript.card.speed) {     // Speed card
			maxQuantity = 30;
			slider.SetActive(false);
			kind.text = LanguageScript.get_string(LanguageScript.Title.boost);
			kind.color = color[2];
			smallPrice = calculateSmallPrice (100);
			bigPrice = calculatePrice (100);
			priceSmall.text = smallPrice + string.Empty;
			nameSmall.text = LanguageScript.get_string(LanguageScript.Title.speed);
			nameItem.text = LanguageScript.get_string(LanguageScript.Title.speed);
			priceBig.text = bigPrice + string.Empty;
			nbrBig.text = quantity + string.Empty;
			nameBig.text = LanguageScript.get_string(LanguageScript.Title.speed);
			quantityTxt.text = quantity + string.Empty;
            ChangeIcon("speed");
            } else {                                        // Skins
			// Skins are matched to the skin enum by name, so every non-boost card value needs a
			// SkinsSettingsScript.Skins member of the same name; otherwise Enum.Parse throws
			// ArgumentException.
			SkinsSettingsScript.Skins currSkin = (SkinsSettingsScript.Skins) System.Enum.Parse(typeof(SkinsSettingsScript.Skins), currCard.ToString());
			int currPrice = 0;
			int nbStars = skinsSettings.SkinsToStars(currSkin);
			maxQuantity = 10;
			slider.SetActive(true); 
			kind.text = string.Empty;	
			// Base price by star count: 0 stars is 50, 1 star is 100, 2 stars is 200. Any other
			// count keeps a base price of 0.
			if (nbStars == 0) {
				currPrice = 50;
			} else if (nbStars == 1) {
				currPrice = 100;
			} else if (nbStars == 2) {
				currPrice = 200;
			}
			smallPrice = calculateSmallPrice (currPrice);
			bigPrice = calculatePrice (currPrice);
			allStars[nbStars].SetActive(true);
			sliderSkin.currSkin = currSkin;
			sliderSkin.CheckValue();
			priceSmall.text = smallPrice + string.Empty;
			nameSmall.text = LanguageScript.get_string(LanguageScript.Title.resource);
			nameItem.text = string.Empty;
			priceBig.text = bigPrice + string.Empty;
			nbrBig.text = quantity + string.Empty;
			nameBig.text = LanguageScript.get_string(LanguageScript.Title.resource);
			quantityTxt.text = quantity + string.Empty;
	        ChangeIcon(currSkin.ToString());
			// ChangeIcon has just enabled every icon; turning off indices 0, 1 and 3 leaves
			// iconItem[2] (and any index above 3) visible for a skin.
			OnlyOneIcon();
			}
		// A price above the player's gold turns color[0]. A price exactly equal to the gold stays
		// white, matching the >= checks in the buy methods.
		if (smallPrice > settings.MyGold) {
			priceSmall.color = color[0];
		} else  {
			priceSmall.color = Color.white;
		}
		if (bigPrice > settings.MyGold) {
			priceBig.color = color[0];
		} else  {
			priceBig.color = Color.white;
		}
		// A sold-out card shows white prices on grey backgrounds, and both buy methods do nothing
		// while quantity is 0.
		if (quantity == 0) {
			priceSmall.color = Color.white;
			priceBig.color = Color.white;
			priceSmall.text = 0 + string.Empty;
			priceSmall.text = 0 + string.Empty;
			backgroundSmall.material = uiGrey;
			backgroundBig.material = uiGrey;
		}
	}


	void HideAllStars() {
		allStars[0].SetActive(false);
		allStars[1].SetActive(false);
		allStars[2].SetActive(false);
	}

	void OnlyOneIcon() {
	    iconItem[0].enabled = false;
		iconItem[1].enabled = false;
		iconItem[3].enabled = false;
	}

	void ChangeIcon(string txt) {
		for (int i = 0; i < iconItem.Length; i++) {
			iconItem[i].enabled = true;
			iconItem[i].sprite = Resources.Load<Sprite> (txt);
		} 
	}

	void SmallSizeIcon() {
		for (int i = 0; i < iconItem.Length; i++) {
			iconItem[i].rectTransform.sizeDelta = new Vector2(250f, 250f);
		} 
	}

	void NormalSizeIcon() {
		for (int i = 0; i < iconItem.Length; i++) {
			iconItem[i].rectTransform.sizeDelta = new Vector2(350f, 350f);
		} 
	}
	
	
	int calculateSmallPrice(int price) {
		int totalPrice = price;
		// Charges the base price once, plus once more per unit already bought. For a boost at 100
		// with max 30 and 3 left, 27 units are bought, so the price is 100 + 27×100 = 2800.
		for (int i = 0; i < (maxQuantity - quantity); i++) {
			totalPrice += price;
		} 
		return totalPrice;
	}
	
	
	int calculatePrice(int price) {
		int totalPrice = 0;
		// Adds price×(i+1) for every remaining unit index, which is the sum of the single-unit
		// prices still to come. For a skin at 50 with max 10 and 3 left, i runs 7, 8, 9, giving
		// 400 + 450 + 500 = 1350.
		for (int i = (maxQuantity - quantity); i < maxQuantity; i++) {
			totalPrice += price + (price * i);
		} 
		return totalPrice;
	}
		
	public void HidePanel() {
		popUp.SetActive(false);
	}


	public void GetBackInfo() {
		// Rebuilds the panel for the stored card from the saved stock and the current gold.
		ShowPanel(currCard, currID);
	}


	public void ClosePanel() {
		HidePanel();
	}


	// Les fonctions BUY

	public void BuySmall() {
		// The stock is saved before ShowPanel runs because ShowPanel reloads quantity from
		// PlayerPrefs; that order lets the redraw show the new stock and the next, higher small
		// price.
		if (quantity > 0) {
			if (settings.MyGold >= smallPrice) {
				quantity -= 1;
				PlayerPrefs.SetInt ("cards_" + currID, quantity);
				settings.MyGold -= smallPrice;
				ShowPanel(currCard, currID);
				AddToStock (1);
			} else if (settings.MyGold < smallPrice) {
				panelNeedEmerald.ActivatePopEmerald (smallPrice, gameObject);
			}
		}
	}
	

	public void BuyAll() {
		if (quantity > 0) {
			if (settings.MyGold >= bigPrice) {
				// The count is kept before it is zeroed, so every remaining unit is granted in one
				// AddToStock call.
				int rewardStock = quantity;
				quantity = 0;
				PlayerPrefs.SetInt ("cards_" + currID, quantity);
				settings.MyGold -= bigPrice;
				ShowPanel(currCard, currID);
				AddToStock (rewardStock);
			} else if (settings.MyGold < bigPrice) {
				panelNeedEmerald.ActivatePopEmerald (bigPrice, gameObject);
			}
		}
	}

	void AddToStock(int value) {
		if (currCard == OneCardScript.card.shield) {
			settings.MyShield += value;
		} else if (currCard == OneCardScript.card.sleep) {
			settings.MySleep += value;
		} else if (currCard == OneCardScript.card.speed) {
			settings.MySpeed += value;
		} else {
			// Any card that is not one of the three boosts goes to the skin settings along with
			// the unit count.
			skinsSettings.BuyCardsShop(currCard, value);
	   }
	}
}
