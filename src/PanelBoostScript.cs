/*
 * Pops up an offer for one of three boosts (0 shield, 1 sleep, 2 speed) and grants that boost
 * either free through RewardBoost or for diamonds in three fixed packs. Show stores the boost kind
 * in currValue, which each grant method later reads to pick the counter on GameSettingsScript to
 * raise, so Show must run before any buy or reward call. After a grant, BoostScript.RefreshValue
 * updates the boost display and the panel hides; an Escape event from PanelManagerScript also
 * hides it.
 */
using UnityEngine;
using UnityEngine.UI; // <--- indispensable pour manipuler les Text

public class PanelBoostScript : MonoBehaviour {

	public Text							title;
	public Text							description;
	public Image[]						icon;
	public Text[]						priceText;
	public Color						colorRed;
	public GameObject					mainGO;
	public PanelGemsScript				panelGems;
	public GameObject					unlockGO;
	public GameObject					loadGO;
	private Animator					myAnimator;
	/// <summary>
	/// Boost kind set by Show; values other than 0, 1 or 2 leave the title, icons and boost
	/// counters untouched.
	/// </summary>
	private int							currValue;
	private GameSettingsScript			settings;
	private BoostScript					boostScript;

	/* 												INIT
	 _______________________________________________________________________________________________*/


	void Awake() {
		myAnimator = mainGO.GetComponent<Animator>();
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		boostScript = GameObject.Find("Boost").GetComponent<BoostScript>();
	}

	void Start() {


		PanelManagerScript.OnEscape += Hide;




	}


	void OnDestroy() {
		// OnEscape is static, so without this the event would keep a reference to the destroyed
		// component and still call Hide on it.
		PanelManagerScript.OnEscape -= Hide;
	}

	
	
	/* 												FUNCTIONS
	 _______________________________________________________________________________________________*/


	void ChangeIcon(string str) {
		for (int i = 0; i < icon.Length; i++) {
			// Every icon image gets the same sprite, loaded from a Resources path equal to the
			// boost name Show passes.
			icon[i].sprite = Resources.Load<Sprite> (str);
		} 
	}

	public void Show(int value) {
		currValue = value;
		// The panel is reused, so prices are reset to white first; otherwise a red tint from an
		// earlier visit with fewer diamonds would stay.
		priceText[0].color = Color.white;
		priceText[1].color = Color.white;
		priceText[2].color = Color.white;
		if (value == 0) {
			title.text = LanguageScript.get_string(LanguageScript.Title.shield);
			description.text = LanguageScript.get_string(68);
			ChangeIcon("shield");
		} else if (value == 1) {
			title.text = LanguageScript.get_string(LanguageScript.Title.sleep);
			description.text = LanguageScript.get_string(69);
			ChangeIcon("sleep");
		} else if (value == 2) {
			title.text = LanguageScript.get_string(LanguageScript.Title.speed);
            description.text = LanguageScript.get_string(70);
			ChangeIcon("speed");
		} 
		// The limits 7, 18 and 32 match the costs in BuySmall, BuyMedium and BuyBiggie; with 10
		// diamonds only the medium and big prices turn red.
		if (settings.MyDiamond < 7) {
			priceText[0].color = colorRed;
		}
		if (settings.MyDiamond < 18) {
			priceText[1].color = colorRed;
		}
		if (settings.MyDiamond < 32) {
			priceText[2].color = colorRed;
		}
		mainGO.SetActive(true);
		// Restarts the pop-up animation at time 0 on layer 0, so every opening plays it from the
		// start.
		myAnimator.Play("popUpPanelUpgrade", 0, 0f);
	}
	
	
	public void Hide() {
		CancelInvoke ();
		mainGO.SetActive(false);
	}


	public void RewardBoost() {
		if (currValue == 0) {
			settings.MyShield += 1;
		} else if (currValue == 1) {
			settings.MySleep += 1;
		} else if (currValue == 2) {
			settings.MySpeed += 1;
		} 
		boostScript.RefreshValue();
		Hide();
	}
	
	
	public void LaunchVideo() {
		loadGO.SetActive(true);
		unlockGO.SetActive(false);
	}
	
	
	public void CheckVideo() {
	}


	public void BuySmall() {
		// With too few diamonds the gem panel opens and nothing is charged; otherwise 7 diamonds
		// buy 3 of the current boost.
		if (settings.MyDiamond < 7) {
			panelGems.Show();
			Hide();	
		} else {
			settings.MyDiamond -= 7;
			if (currValue == 0) {
				settings.MyShield += 3;
			} else if (currValue == 1) {
				settings.MySleep += 3;
			} else if (currValue == 2) {
				settings.MySpeed += 3;
			} 
			boostScript.RefreshValue();
			Hide();
		}
	}


    public void BuyMedium() {
		if (settings.MyDiamond < 18) {
			panelGems.Show();
			Hide();
		} else {
			// 18 diamonds buy 9 of the current boost.
			settings.MyDiamond -= 18;
			if (currValue == 0) {
				settings.MyShield += 9;
			} else if (currValue == 1) {
				settings.MySleep += 9;
			} else if (currValue == 2) {
				settings.MySpeed += 9;
			} 
			boostScript.RefreshValue();
			Hide();
		}
	}


	public void BuyBiggie() {
		
		if (settings.MyDiamond < 32) {
			panelGems.Show();
			Hide();	
		} else {
			// 32 diamonds buy 18 of the current boost.
			settings.MyDiamond -= 32;
			if (currValue == 0) {
				settings.MyShield += 18;
			} else if (currValue == 1) {
				settings.MySleep += 18;
			} else if (currValue == 2) {
				settings.MySpeed += 18;
			} 
			boostScript.RefreshValue();
			Hide();
		}
	}
}
