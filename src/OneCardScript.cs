/*
 * Shows one card slot of the shop: GenerateCards fills the slot's name, icon, kind label and price
 * for a boost (shield, sleep, speed) or a skin, and colours the price when it exceeds the player's
 * gold. The quantity owned is read from PlayerPrefs under a key built from the slot id, and the
 * price grows with how far that quantity is below the card's maximum. The slot is rebuilt whenever
 * it is enabled and whenever SkinsSettingsScript or GameSettingsScript raises OnValueChange, so
 * the shown price follows changes made elsewhere. ResetCard stores the maximum quantity and
 * rebuilds, and CallPanelCards hands the card and slot id to the shop panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OneCardScript : MonoBehaviour
{
    public Text nameItem;
    public GameObject slider;
    public Text price;
    public Image icon;
    public Text kind;
    public PanelCardShopScript panelCards;
    public GameObject[] allStars;

    /// <summary>
    /// Every value after the three boosts is turned into a SkinsSettingsScript.Skins by its name
    /// with Enum.Parse, and is also the Resources path of its sprite, so these names must match
    /// both.
    /// </summary>
    public enum card
    {
        shield, sleep, speed, Render_Base_Skin, Render_Beer_Helmet, Render_Bonnet, Render_Conquistadore,
        Render_Crown, Render_Eyes, Render_Helmet, Render_Hermes_Helmet, Render_Hermit_Crab_Helmet, Render_Inca,
        Render_Indian, Render_Indiana_Jones, Render_Indigene, Render_Jack_Sparrow, Render_Lil_Kraken, Render_One_Piece,
        Render_Pirate, Render_Skull, Render_Unicorn, Render_Zombi, SIZE_ENUM
    }

    public enum id
    {
        a, b, c
    }

    private SkinsSliderScript skinsSlider;
    private SkinsSettingsScript skinsSettings;

    /// <summary>
    /// Selects the slot's PlayerPrefs key: the enum name is appended, giving keys such as cards_a.
    /// </summary>
    public id currID;

    public Color[] color;

    private GameSettingsScript settings;
    /// <summary>
    /// Starts as shield, the first enum value, so the first OnEnable builds a shield card until
    /// GenerateCards is given another card.
    /// </summary>
    private card currCard;
    /// <summary>
    /// Set by GenerateCards before calculateSmallPrice reads it: 30 for boosts, 10 for skins.
    /// </summary>
    private int maxQuantity;
    /// <summary>
    /// Last computed price, compared with the player's gold at the end of GenerateCards.
    /// </summary>
    private int smallSum;

    private int priceSmall = 2;
    private int priceMedium = 20;
    private int priceHigh = 100;
    public int priceVeryHigh = 200;
    /// <summary>
    /// Overwritten from PlayerPrefs on every GenerateCards; 3 is also the default used when the key
    /// is absent.
    /// </summary>
    int quantity = 3;

    void Awake()
    {
        // Both objects are looked up by name, so GameSettings and SkinsSettings must exist in the
        // scene when this slot wakes.
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        skinsSlider = slider.GetComponent<SkinsSliderScript>();
        skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // These are static events; OnDisable removes the handlers so a disabled slot is not
        // rebuilt. ResetValue runs at once so the slot is filled as soon as it is shown.
        SkinsSettingsScript.OnValueChange += ResetValue;
        GameSettingsScript.OnValueChange += ResetValue;
        ResetValue();
    }

    void OnDisable()
    {
        SkinsSettingsScript.OnValueChange -= ResetValue;
        GameSettingsScript.OnValueChange -= ResetValue;
    }

    public void GenerateCards(card newCard)
    {
        currCard = newCard;
        // The icon size is reset on each call so every card is shown at 200 by 200.
        icon.rectTransform.sizeDelta = new Vector2 (200f, 200f);
        if (newCard == card.shield)
        {
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.shield).ToUpper();
            if (icon.sprite == null || icon.sprite.name != "shield")
            {
                icon.sprite = Resources.Load<Sprite>("shield");
            }
            kind.text = LanguageScript.get_string(LanguageScript.Title.boost);
            kind.color = color[2];
            slider.SetActive(false);
            maxQuantity = 30;
            quantity = PlayerPrefs.GetInt("cards_" + currID, 3);
            // Boost price example: priceHigh 100, quantity 3 and maximum 30 give 100 × (1 + 30 −
            // 3) = 2800; a full stock of 30 gives 100.
            smallSum = calculateSmallPrice(priceHigh);
            price.text = smallSum + string.Empty;
        }
        else if (newCard == card.sleep)
        {
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.sleep).ToUpper();
            if (icon.sprite == null || icon.sprite.name != "sleep")
            {
                icon.sprite = Resources.Load<Sprite>("sleep");
            }
            kind.text = LanguageScript.get_string(LanguageScript.Title.boost);
            kind.color = color[2];
            slider.SetActive(false);
            maxQuantity = 30;
            quantity = PlayerPrefs.GetInt("cards_" + currID, 3);
            smallSum = calculateSmallPrice(priceHigh);
            price.text = smallSum + string.Empty;
        }
        else if (newCard == card.speed)
        {
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.speed).ToUpper();
            if (icon.sprite == null || icon.sprite.name != "speed")
            {
                icon.sprite = Resources.Load<Sprite>("speed");
            }
            kind.text = LanguageScript.get_string(LanguageScript.Title.boost);
            kind.color = color[2];
            slider.SetActive(false);
            maxQuantity = 30;
            quantity = PlayerPrefs.GetInt("cards_" + currID, 3);
            smallSum = calculateSmallPrice(priceHigh);
            price.text = smallSum + string.Empty;
        }
        else
        {
            // Skins are priced per unit by star rating: 0 costs 50, 1 costs 100, 2 costs 200; any
            // other rating leaves the unit price at 0.
            SkinsSettingsScript.Skins enumCard = (SkinsSettingsScript.Skins)System.Enum.Parse(typeof(SkinsSettingsScript.Skins), currCard.ToString());
            int newPrice = 0;
            int value = skinsSettings.SkinsToStars(enumCard);
            if (value == 0)
            {
                newPrice = 50;
            } else if (value == 1)
            {
                newPrice = 100;
            } else if (value == 2)
            {
                newPrice = 200;
            }
            nameItem.text = string.Empty;
            kind.text = string.Empty;
            slider.SetActive(true);
            maxQuantity = 10;
            quantity = PlayerPrefs.GetInt("cards_" + currID, 3);
            // With rating 1 and the default quantity 3, the price is 100 × (1 + 10 − 3) = 800.
            smallSum = calculateSmallPrice(newPrice);
            price.text = smallSum + string.Empty;
            DefineImage();
        }

        // color[0] marks a price above MyGold; a price equal to the gold counts as affordable and
        // is shown white.
        if (smallSum > settings.MyGold)
        {
            price.color = color[0];
        }
        else
        {
            price.color = Color.white;
        }
    }

    void DefineImage()
    {
        SkinsSettingsScript.Skins enumCard = (SkinsSettingsScript.Skins)System.Enum.Parse(typeof(SkinsSettingsScript.Skins), currCard.ToString());
        int value = skinsSettings.SkinsToStars(enumCard);
        // The star rating indexes allStars directly, so it must stay within the length of that
        // array. The stars of the slot's previous card are hidden first.
        foreach (GameObject star in allStars)
            star.SetActive(false);
        allStars[value].SetActive(true);
        // The sprite is loaded only when the shown one differs, matched by the card's enum name.
        if (icon.sprite == null || icon.sprite.name != currCard.ToString())
        {
            icon.sprite = Resources.Load<Sprite>(currCard.ToString());
        }
        // The skin slider is pointed at the same skin and refreshed.
        skinsSlider.currSkin = enumCard;
        skinsSlider.CheckValue();
    }

    public void ResetValue()
    {
        GenerateCards(currCard);
    }

    /// <summary>
    /// Returns price × (1 + maxQuantity − quantity) by repeated addition; when quantity is at or
    /// above the maximum the loop does not run and one unit price is returned.
    /// </summary>
    private int calculateSmallPrice(int price)
    {
        int total = price;

        for (int i = 0; i < maxQuantity - quantity; i++)
        {
            total += price;
        }

        return total;
    }

    /// <summary>
    /// Rebuilds the slot for the given card without touching the stored quantity, unlike ResetCard.
    /// </summary>
    public void SameCard(card newCard)
    {
        GenerateCards(newCard);
    }

    public void ResetCard(card newCard)
    {
        // Stores the card's maximum in the slot's key, so the rebuilt price falls to one unit
        // price.
        if (newCard == card.shield || newCard == card.sleep || newCard == card.speed)
        {
            PlayerPrefs.SetInt("cards_" + currID, 30);
            GenerateCards(newCard);
        }
        else
        {
            PlayerPrefs.SetInt("cards_" + currID, 10);
            GenerateCards(newCard);
        }
        
    }

    public void CallPanelCards()
    {
        panelCards.ShowPanel(currCard, currID);
    }
}
