/*
 * Popup for upgrading one of three bonuses: fly, tnt or nitro. OpenPanel resets the button look,
 * picks the bonus and its level from the string, fills the current stats, next stats and price,
 * and sets canLevel. Upgrade spends gold, raises the matching level, then calls OpenPanel with
 * currBonus.ToString(). That works because the enum members are named fly, tnt and nitro, matching
 * the strings OpenPanel tests. A gold shortfall goes to the need-emerald popup, and GetBackInfo
 * redraws the panel for the current bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelUpgradeScript : MonoBehaviour
{
	public GameObject 			panelPopUp;
	public Animator 			panelAnim;
	public GameObject 			flyCards;
	public GameObject 			tntCards;
	public GameObject 			nitroCards;
	public Text 				speedTitle;
	public Text 				durationTitle;
	public Text 				speedText;
	public Text 				durationText;
	public Text 				speedValue;
	public Text 				durationValue;
	public Text 				upgradeSpeedValue;
	public Text 				upgradeDurationValue;
	public Text 				priceValue;
	public Color 				redColor;
	public Material 			uiGrey;
	public Text 				punchline;
	public Image 				buttonImage;
	public Image 				iconImage;
	public Text 				textButton;
	
	PanelNeedEmeraldScript 		panelNeedEmerald;
	BonusSettingsScript 		bonusSettings;
	GameSettingsScript 			settings;
	BonusSettingsScript.bonus 	currBonus;
	bool 						canLevel;
	int 						goldNeed;

	// ====================================================
	//
	//				INIT
	//
	// ====================================================
	void Awake ()
	{
		bonusSettings 	= GameObject.Find("BonusSettings").GetComponent<BonusSettingsScript>();
		settings 		= GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		panelNeedEmerald= GameObject.Find("Panel_needEmerald").GetComponent<PanelNeedEmeraldScript>();
	}
	// ====================================================
	void Start ()
	{
	}
	
	// ====================================================
	void Update ()
	{
		
	}
	
	// ====================================================
	//
	//				METHDOES
	//
	// ====================================================
	public void OpenPanel (string value)
	{
		panelAnim.Play ("popUpPanelUpgrade",0,0);
		// Earlier opens may have greyed the button or reddened the price, so the materials and the
		// price colour are reset first.
		ButtonColor();
		canLevel 					= false;
		flyCards.SetActive 			(false);
		tntCards.SetActive 			(false);
		nitroCards.SetActive 		(false);
		speedText.text 				= LanguageScript.get_string (57).ToUpper ();
		durationText.text 			= LanguageScript.get_string (58).ToUpper ();
		// Defaults to fly; a string that matches no branch keeps fly's values but shows no card
		// and leaves the punchline unchanged.
		currBonus 					= BonusSettingsScript.bonus.fly;
		int level 					= settings.MyLevelSeagull;

		speedTitle.text 			= LanguageScript.get_string (57).ToUpper ();
		durationTitle.text 			= LanguageScript.get_string (58).ToUpper ();

		if(value == "fly") 
		{
			flyCards.SetActive 		(true);
			currBonus 				= BonusSettingsScript.bonus.fly;
			level  					= settings.MyLevelSeagull;
			punchline.text 			= LanguageScript.get_string (62);
		}
		else if(value == "tnt") 
		{
			tntCards.SetActive		(true);
			currBonus 				= BonusSettingsScript.bonus.tnt;
			level 					= settings.MyLevelTNT;
			punchline.text 			= LanguageScript.get_string (63);
			durationTitle.text 		= LanguageScript.get_string (142).ToUpper ();
		}
		else if(value == "nitro") 
		{
			nitroCards.SetActive 	(true);
			currBonus 				= BonusSettingsScript.bonus.nitro;
			level 					= settings.MyLevelNitro;
			punchline.text 			= LanguageScript.get_string (64);
		}

		speedValue.text 			= ""+bonusSettings.GetCurrSpeed(currBonus);
		// "G7" prints the number compactly, e.g. 2.5 becomes "2.5". For tnt, this line is retitled
		// by string 142 and gets no unit suffix.
		durationValue.text 			= bonusSettings.GetCurrDuration (currBonus).ToString ("G7");
		if(currBonus != BonusSettingsScript.bonus.tnt)
		{
			durationValue.text 		+= LanguageScript.get_string (36).ToLower ();
		}

		// A maxed or blocked bonus leaves canLevel false and the upgrade lines blank, so Upgrade
		// returns at once.
		if(level >= BonusSettingsScript.maxLevel)
		{
			upgradeSpeedValue.text 		= "";
			upgradeDurationValue.text 	= "";
			ButtonGrey ();
		}
		else if(bonusSettings.CanLevelUp (currBonus))
		{
			canLevel 					= true;
			upgradeSpeedValue.text 		= "+"+bonusSettings.GetNextSpeed(currBonus);
			upgradeDurationValue.text 	= "+"+bonusSettings.GetNextDuration(currBonus).ToString ("G7");
			if(currBonus != BonusSettingsScript.bonus.tnt)
			{
				upgradeDurationValue.text += LanguageScript.get_string (36).ToLower ();
			}

			// An unaffordable price only turns the text red; canLevel stays true, so Upgrade still
			// runs and reaches NotEnoughtGold.
			if(bonusSettings.GetPrice(currBonus) > settings.MyGold)
			{
				priceValue.color 		= redColor;
			}
		}
        else
        {
            upgradeSpeedValue.text      = "";
            upgradeDurationValue.text   = "";
			ButtonGrey ();
        }
		priceValue.text 			= ""+bonusSettings.GetPrice(currBonus);

		// Runs after the branches, so tnt and nitro always end with the speed title and values
		// blanked.
		if(currBonus == BonusSettingsScript.bonus.tnt || currBonus == BonusSettingsScript.bonus.nitro)
		{
			upgradeSpeedValue.text 	= "";
			speedValue.text 		= "";
			speedTitle.text 		= "";
		}
		

		panelPopUp.SetActive (true);
	}
	// ====================================================
	void ButtonGrey ()
	{
		buttonImage.material 	= uiGrey;
		iconImage.material 		= uiGrey;
	}
	// ====================================================
	void ButtonColor ()
	{
		buttonImage.material 	= null;
		iconImage.material 		= null;
		priceValue.color 		= Color.white;
	}
	// ====================================================
	public void ClosePanel ()
	{
		panelPopUp.SetActive (false);
	}
	
	// ====================================================
	public void Upgrade ()
	{
		if(!canLevel) return;
		// The shortfall is computed before the check, e.g. price 300 with 120 gold gives 180 for
		// the popup; when the player can afford it the value is not used.
		goldNeed = bonusSettings.GetPrice (currBonus) - settings.MyGold;
		if(bonusSettings.GetPrice (currBonus) <= settings.MyGold)
		{
			settings.MyGold -= bonusSettings.GetPrice (currBonus);
			if(currBonus == BonusSettingsScript.bonus.fly)
			{
				settings.MyLevelSeagull += 1;
			}
			else if(currBonus == BonusSettingsScript.bonus.tnt)
			{
				settings.MyLevelTNT += 1;
			}
			else if(currBonus == BonusSettingsScript.bonus.nitro)
			{
				settings.MyLevelNitro += 1;
			}
			// Reopening redraws the panel at the new level, including the max-level check.
			OpenPanel(currBonus.ToString ());
		}
		else NotEnoughtGold();
	}
	
	// ====================================================
	public void GetBackInfo ()
	{
		OpenPanel (currBonus.ToString());
	}

	// ====================================================
	void NotEnoughtGold () 
    {
		panelNeedEmerald.ActivatePopEmerald(goldNeed,gameObject);
    }
}
