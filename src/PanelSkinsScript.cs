/*
 * Drives a skin-selection panel. Picking a skin updates the player preview and shows one of three
 * states: unlocked (a valid mark, and the skin becomes the selected one), purchasable once its
 * value reaches 10 (a buy button priced by its star tier), or still in progress (a slider showing
 * value out of 10). A badge counting buyable cards is recomputed at Start and whenever
 * SkinsSettingsScript raises OnValueChange while the panel is enabled. BuySkins depends on Refresh
 * having stored currSkins and, for the buy state, on DefinePrice having set priceValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSkinsScript : MonoBehaviour
{
    public CardSkinsScript[] allCards;
    public GameObject       sliderGO;
    public GameObject       goButton;
    public GameObject       valid;
    public Text             textSlider;
    public Text             price;
    public PanelNeedEmeraldScript   panelNeedEmerald;
    public SkinsPlayerScript    playerSkin;

    public GameObject   notif;
    public Text         textNotif;


    // ====================================================
    //
    //          VARS
    //
    // ====================================================
    SkinsSettingsScript.Skins   currSkins;
    SkinsSettingsScript         skinsSettings;
    Slider                      mySlider;
    int                         priceValue;
    GameSettingsScript          settings;

    // ====================================================
    //
    //          INIT
    //
    // ====================================================
    void Awake ()
    {
        skinsSettings   = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
        mySlider        = sliderGO.GetComponent<Slider>();
        settings        = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
    }
    // ====================================================
    void Start ()
    {
        CheckNotif();
    }

    // ====================================================
    public void CheckNotif ()
    {
        int count = 0;
        // Counts every card whose canBuy flag is set; that number becomes the badge text, e.g.
        // three buyable cards show "3".
        foreach (CardSkinsScript card in allCards)
        {
            if(card.canBuy)
            {
                count++;
            }
        }
        // With zero buyable cards the badge is hidden.
        if(count > 0)
        {
            notif.SetActive(true);
            textNotif.text = count.ToString();
        }
        else
        {
            notif.SetActive(false);
        }
    }

    // ====================================================
    void OnEnable ()
    {
        // OnValueChange is accessed through the type name, so it is static; subscribing here and
        // removing in OnDisable keeps an inactive panel from recounting.
        SkinsSettingsScript.OnValueChange   += CheckNotif;
    }
    // ====================================================
    void OnDisable ()
    {
        SkinsSettingsScript.OnValueChange   -= CheckNotif;
    }
    // ====================================================
    void Update ()
    {
        
    }

    // ====================================================
    //
    //              METHODES
    //
    // ====================================================
    public void SelectSkin (SkinsSettingsScript.Skins skins)
    {
        // Clears the selection on every card before the new skin is shown.
        UnSelectSkins();
        playerSkin.HideOldSkins();
        playerSkin.Refresh(skins);
        Refresh(skins);
    }
    // ====================================================
    void Refresh (SkinsSettingsScript.Skins skins)
    {
        // The value decides between the buy and progress states, e.g. a locked skin with value 7
        // shows the slider at 7 and the text "7/10".
        int value = skinsSettings.GetValueSkins(skins);

        // All three state objects are hidden first so that exactly one branch below turns its own
        // object back on.
        sliderGO.SetActive(false);
        goButton.SetActive(false);
        valid.SetActive(false);

        currSkins = skins;

        // The unlock check comes first, so an unlocked skin shows the valid mark even if its value
        // is 10 or more.
        if(skinsSettings.UnlockedSkins (skins))
        {
            valid.SetActive(true);
            skinsSettings.SelectSkin(skins);
        }
        else if(value >= 10)
        {
            DefinePrice();
            goButton.SetActive(true);
        }
        else 
        {
            sliderGO.SetActive(true);
            mySlider.value  = value;
            textSlider.text = value + "/10";
        }
    }
    // ====================================================
    public void ClosePanel ()
    {
        
    }   
    // ====================================================
    public void GetBackInfo ()
    {

    }
    // ====================================================
    void DefinePrice ()
    {
        // Maps the star tier to a price: 0 stars costs 200, 1 star costs 500, and any other star
        // count costs 1000.
        int value = skinsSettings.SkinsToStars(currSkins);
        if(value == 0) priceValue = 200;
        else if(value == 1) priceValue = 500;
        else priceValue = 1000;
        price.text = priceValue + "";
    }
    // ====================================================
    void UnSelectSkins ()
    {
        foreach(CardSkinsScript card in allCards)
        {
            card.UnselectSkins();
        }
    }
    // ====================================================
    public void BuySkins ()
    {
        // Compares gold with the price from the last DefinePrice. After a purchase, Refresh
        // redraws the panel, and the now-unlocked skin takes the valid branch.
        if(settings.MyGold >= priceValue)
        {
            settings.MyGold             -= priceValue;
            skinsSettings.UnlockThisSkins (currSkins);
            Refresh(currSkins);
        }
        else panelNeedEmerald.ActivatePopEmerald(priceValue,gameObject);
    }
    // ====================================================
}
