/*
 * Shows one reward card and credits its loot: ShowElement first resets the card and restarts its
 * pop-up animation, then a format method per loot kind fills texts and sprites, adds the quantity
 * to GameSettingsScript or, for skins, to SkinsSettingsScript, and starts a coroutine that
 * animates the change after 1.3 seconds. Gold, emeralds, lives and the three boosts count their
 * stock up through ResourceValue, while fly, tnt and nitro bonuses and skins move a progress
 * slider through SliderValue. The two-argument ShowElement ignores skin loot, and the overload
 * taking a RecapRewardScript handles only skins. Coroutines are started by name so that
 * HideAllElement can stop them by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OneRewardScript : MonoBehaviour
{

    public Text nameItem;
    public Text kindText;
    public Text levelText;
    public Text numericText;
    public Image cardBB;
    public Text sliderText;
    public Slider slider;
    public Animator resourcesAnim;
    public Text resourcesText;
    public Image iconResources;
    public Image iconCard;
    public Animator progressAnim;
    public Image progressImg;
    public Image arrowProgress;
    public GameObject resourceCard;
    public GameObject bonusBoostCard;
    public GameObject resourcesGO;
    public GameObject sliderGO;
    public GameObject upgradeAvailable;
    public Color[] color;
    public GameObject[] allStars;

    /// <summary>
    /// Loot kinds as grouped by ShowElement: the first three are resources, fly, tnt and nitro are
    /// levelled bonuses, shield, sleep and speed are boosts, and the skins_ values pick a random
    /// skin of one rarity.
    /// </summary>
    public enum loot
    {
        gold, emerald, life, fly, tnt, nitro, shield, sleep, speed, skins_normal, skins_rare, skins_epic
    }

    /// <summary>
    /// Each skin enum lists names parsed into SkinsSettingsScript.Skins and loaded as sprites;
    /// SIZE_ENUM is its count, used as the exclusive upper bound of Random.Range so it is never
    /// picked.
    /// </summary>
    public enum skinsNormal
    {
        Render_Bonnet, Render_Hermit_Crab_Helmet, Render_Indiana_Jones, Render_Jack_Sparrow,
        Render_One_Piece, SIZE_ENUM
    }

    public enum skinsEpic
    {
        Render_Crown, Render_Helmet, Render_Hermes_Helmet, Render_Inca, Render_Indigene, Render_Unicorn, SIZE_ENUM
    }

    public enum skinsRare
    {
        Render_Beer_Helmet, Render_Conquistadore, Render_Eyes, Render_Indian, Render_Lil_Kraken, Render_Pirate,
        Render_Skull, Render_Tropical_Forest, Render_Zombi, SIZE_ENUM
    }

    private Animator myAnimator;
    private GameSettingsScript settings;

    /// <summary>
    /// Counter animated by ResourceValue from startResource up to endResource; both hold whole
    /// numbers.
    /// </summary>
    private float startResource;
    private float endResource;
    private int currLevelItem;
    /// <summary>
    /// startBonus and endBonus hold slider progress before and after a bonus reward; SliderValue
    /// moves bonus sliders to endBonus.
    /// </summary>
    private float startBonus;
    private float endBonus;
    /// <summary>
    /// Lerp fraction accumulated by ResourceValue; reset on each ShowElement so a new count-up
    /// starts from the low end.
    /// </summary>
    private float animationTime = 0f;
    private SkinsSettingsScript skinsSettings;
    private RecapRewardScript myRecap;
    /// <summary>
    /// Skin units granted by the current reward; stays 1 unless the recap overload or the
    /// first-tutorial case sets it.
    /// </summary>
    private int skinsQuantity = 1;

    // Use this for initialization

    void Awake()
    {
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
        myAnimator = GetComponent<Animator>();
    }

    public void OnEnable()
    {
    }

    private void HideAllElement()
    {
        // Restarting the animation from time 0 replays the pop-up for every reward shown on the
        // same card. Coroutines of the previous reward are stopped so they cannot overwrite the
        // new texts.
        myAnimator.Play("PopUpCard", 0, 0f);
        StopCoroutine("SliderValue");
        StopCoroutine("ResourceValue");
        animationTime = 0f;
        upgradeAvailable.SetActive(false);
        resourceCard.SetActive(false);
        resourcesGO.SetActive(false);
        bonusBoostCard.SetActive(false);
        sliderGO.SetActive(false);
        // color[5] is the neutral progress colour; ActivateUpgrade may replace it for a bonus
        // reward.
        arrowProgress.color = color[5];
        progressImg.color = color[5];
        allStars[0].SetActive(false);
        allStars[1].SetActive(false);
        allStars[2].SetActive(false);
    }

    public void ShowElement(loot currLoot, int quantity)
    {
        HideAllElement();

        if (currLoot == loot.gold || currLoot == loot.emerald || currLoot == loot.life)
        {
            RessourcesFormat(currLoot, quantity);
        }
        else if (currLoot == loot.fly || currLoot == loot.tnt || currLoot == loot.nitro)
        {
            BonusFormat(currLoot, quantity);
        }
        else if (currLoot == loot.shield || currLoot == loot.sleep || currLoot == loot.speed)
        {
            BoostFormat(currLoot, quantity);
        }
    }

    // RECAP MODAL
    public void ShowElement(loot currLoot, int quantity, RecapRewardScript recapRewards)
    {
        HideAllElement();
        // The recap reference must be set before SkinsFormat runs, since it passes the picked skin
        // to it.
        myRecap = recapRewards;
        skinsQuantity = quantity;

        if (currLoot == loot.skins_normal || currLoot == loot.skins_rare || currLoot == loot.skins_epic)
        {
            SkinsFormat(currLoot);
        }
    }

    public void SkinsFormat(loot currLoot)
    {
        SkinsSettingsScript.Skins enumCard = SkinsSettingsScript.Skins.Render_Bonnet;
        // A firstTuto value of 1 turns this reward into 10 units once and moves the flag to 2, so
        // later rewards keep the quantity they were given.
        if (PlayerPrefs.GetInt("firstTuto", 0) == 1)
        {
            skinsQuantity = 10;
            PlayerPrefs.SetInt("firstTuto", 2);
        }

        sliderGO.SetActive(true);
        kindText.color = color[1];
        levelText.color = color[6];
        bonusBoostCard.SetActive(false);
        resourcesGO.SetActive(true);
        iconCard.rectTransform.localPosition = new Vector2(0f, 0f);
        iconCard.rectTransform.sizeDelta = new Vector2(250f, 250f);
        bonusBoostCard.SetActive(false);
        resourceCard.SetActive(true);
        resourcesGO.SetActive(false);
        nameItem.text = string.Empty;
        kindText.text = LanguageScript.get_string(LanguageScript.Title.resource).ToUpper();

        // One skin of the rarity is picked at random, parsed into the shared Skins enum, shown,
        // and reported to the recap with its star rating and quantity.
        if (currLoot == loot.skins_normal)
        {
            skinsNormal tmpSkinEnum = (skinsNormal)Random.Range(0, (int)skinsNormal.SIZE_ENUM);
            enumCard = (SkinsSettingsScript.Skins)System.Enum.Parse(typeof(SkinsSettingsScript.Skins), tmpSkinEnum.ToString());
            iconCard.sprite = Resources.Load<Sprite>(tmpSkinEnum.ToString());
            myRecap.PreparSkins(tmpSkinEnum.ToString(), skinsSettings.SkinsToStars(enumCard), skinsQuantity);
        }
        else if (currLoot == loot.skins_rare)
        {
            skinsRare tmpSkinEnum = (skinsRare)Random.Range(0, (int)skinsRare.SIZE_ENUM);
            enumCard = (SkinsSettingsScript.Skins)System.Enum.Parse(typeof(SkinsSettingsScript.Skins), tmpSkinEnum.ToString());
            iconCard.sprite = Resources.Load<Sprite>(tmpSkinEnum.ToString());
            myRecap.PreparSkins(tmpSkinEnum.ToString(), skinsSettings.SkinsToStars(enumCard), skinsQuantity);
        }
        else if (currLoot == loot.skins_epic)
        {
            skinsEpic tmpSkinEnum = (skinsEpic)Random.Range(0, (int)skinsEpic.SIZE_ENUM);
            enumCard = (SkinsSettingsScript.Skins)System.Enum.Parse(typeof(SkinsSettingsScript.Skins), tmpSkinEnum.ToString());
            iconCard.sprite = Resources.Load<Sprite>(tmpSkinEnum.ToString());
            myRecap.PreparSkins(tmpSkinEnum.ToString(), skinsSettings.SkinsToStars(enumCard), skinsQuantity);
        }


        levelText.text = string.Empty;
        // The count is read before LootCard adds the reward, so the slider and its text first show
        // the stock before the reward.
        int sliderValue = skinsSettings.GetValueSkins(enumCard);
        resourcesText.text = sliderValue + string.Empty;
        sliderText.text = sliderValue + "/10";

        

        slider.maxValue = 10f;
        slider.value = sliderValue;

        // LootCard credits the skins here while the texts above still hold the old count;
        // SliderValue later shows the new one.
        skinsSettings.LootCard(enumCard, skinsQuantity);
        startBonus = sliderValue - skinsQuantity;
        endBonus = sliderValue;

        StartCoroutine("SliderValue");
        numericText.text = "+" + skinsQuantity;

        // The star rating indexes allStars, which HideAllElement treats as three stars, so it must
        // be 0 to 2.
        allStars[skinsSettings.SkinsToStars(enumCard)].SetActive(true);
    }

    public void HideReward()
    {
        myAnimator.Play("RemoveReward", 0 ,0);
    }

    public void BonusFormat(loot currLoot, int quantity)
    {
        bonusBoostCard.SetActive(true);
        sliderGO.SetActive(true);
        kindText.color = color[1];
        levelText.color = color[6];

        // levelUpRef[level − 1] is the progress needed at the current level, so levels start at 1;
        // level 2, for example, uses levelUpRef[1]. The slider is filled from progress before
        // MySeagull grows and endBonus is read after, so SliderValue moves from old to new
        // progress.
        if (currLoot == loot.fly)
        {
            cardBB.sprite = Resources.Load<Sprite>("fly");
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.flyingBoost).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.bonus).ToUpper();
            currLevelItem = settings.MyLevelSeagull;
            levelText.text = LanguageScript.get_string(LanguageScript.Title.level).ToUpper() + " " + settings.MyLevelSeagull;
            resourcesText.text = settings.MySeagull + string.Empty;
            sliderText.text = settings.GetCurrentSeagull() + "/" + settings.levelUpRef[settings.MyLevelSeagull - 1];
            slider.maxValue = settings.levelUpRef[settings.MyLevelSeagull - 1];
            slider.value = settings.GetCurrentSeagull();
            settings.MySeagull += quantity;
            startBonus = settings.GetCurrentSeagull() - quantity;
            endBonus = settings.GetCurrentSeagull();
            StartCoroutine("SliderValue");
            numericText.text = "x" + quantity;
        }
        else if (currLoot == loot.tnt)
        {
            cardBB.sprite = Resources.Load<Sprite>("tnt");
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.tntBoost).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.bonus).ToUpper();
            currLevelItem = settings.MyLevelTNT;
            levelText.text = LanguageScript.get_string(LanguageScript.Title.level).ToUpper() + " " + settings.MyLevelTNT;
            resourcesText.text = settings.MyTNT + string.Empty;
            sliderText.text = settings.GetCurrentTNT() + "/" + settings.levelUpRef[settings.MyLevelTNT - 1];
            slider.maxValue = settings.levelUpRef[settings.MyLevelTNT - 1];
            slider.value = settings.GetCurrentTNT();
            settings.MyTNT += quantity;
            startBonus = settings.GetCurrentTNT() - quantity;
            endBonus = settings.GetCurrentTNT();
            StartCoroutine("SliderValue");
            numericText.text = "x" + quantity;
        }
        else if (currLoot == loot.nitro)
        {
            cardBB.sprite = Resources.Load<Sprite>("nitro");
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.nitroBoost).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.bonus).ToUpper();
            currLevelItem = settings.MyLevelNitro;
            levelText.text = LanguageScript.get_string(LanguageScript.Title.level).ToUpper() + " " + settings.MyLevelNitro;
            resourcesText.text = settings.MyNitro + string.Empty;
            sliderText.text = settings.GetCurrentNitro() + "/" + settings.levelUpRef[settings.MyLevelNitro - 1];
            slider.maxValue = settings.levelUpRef[settings.MyLevelNitro - 1];
            slider.value = settings.GetCurrentNitro();
            settings.MyNitro += quantity;
            startBonus = settings.GetCurrentNitro() - quantity;
            endBonus = settings.GetCurrentNitro();
            StartCoroutine("SliderValue");
            numericText.text = "x" + quantity;
        }

        // The upgrade highlight appears when progress after the reward reaches the level
        // threshold. At BonusSettingsScript.maxLevel, only the maxed colour is applied.
        if (endBonus >= settings.levelUpRef[currLevelItem - 1])
        {
            ActivateUpgrade();
        }
    }

    /// <summary>
    /// color[4] marks an available upgrade and color[7] a maxed bonus.
    /// </summary>
    private void ActivateUpgrade()
    {
        if (currLevelItem < BonusSettingsScript.maxLevel)
        {
            upgradeAvailable.SetActive(true);
            arrowProgress.color = color[4];
            progressImg.color = color[4];
        }
        else
        {
            arrowProgress.color = color[7];
            progressImg.color = color[7];
        }
    }

    /// <summary>
    /// Waits 1.3 seconds, then sets the slider to its value after the reward and plays a pulse on
    /// the progress bar.
    /// </summary>
    IEnumerator SliderValue()
    {
        yield return new WaitForSeconds((0.9f + 0.4f));
        // For skins, slider.value still holds the count before the reward, as SkinsFormat set it.
        int sliderValue = (int)slider.value;

        // A bonus slider moves to the progress after the reward, out of its level threshold.
        if (bonusBoostCard.activeSelf)
        {
            slider.value = endBonus;
            sliderText.text = endBonus + "/" + slider.maxValue;
        }
        // Only skin counts below 10 are moved. The new value is capped at 10, the skin maximum. For
        // example, 7 + 5 shows 10/10.
        else if (sliderValue < 10)
        {
            sliderValue += skinsQuantity;
            if (sliderValue >= 10)
            {
                sliderValue = 10;
            }
            slider.value = sliderValue;
            sliderText.text = sliderValue + "/10";
        }
        // The pulse also plays when a skin slider was already at 10 and did not move.
        progressAnim.Play("sliderPulse");
    }

    public void BoostFormat(loot currLoot, int quantity)
    {
        // Each boost shows the stock before the reward, credits it to GameSettingsScript at once,
        // and lets ResourceValue count the text up to the new stock.
        if (currLoot == loot.shield)
        {
            bonusBoostCard.SetActive(true);
            resourcesGO.SetActive(true);
            cardBB.sprite = Resources.Load<Sprite>("shield");
            iconResources.sprite = Resources.Load<Sprite>("shield");
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.shieldBoost).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.boost).ToUpper();
            kindText.color = color[3];
            levelText.text = LanguageScript.get_string(LanguageScript.Title.quantity).ToUpper() + " :";
            levelText.color = color[2];
            resourcesText.text = settings.MyShield + string.Empty;
            numericText.text = "+" + quantity;
            startResource = settings.MyShield;
            settings.MyShield += quantity;
            endResource = settings.MyShield;
            StartCoroutine("ResourceValue");
        }
        else if (currLoot == loot.sleep)
        {
            bonusBoostCard.SetActive(true);
            resourcesGO.SetActive(true);
            cardBB.sprite = Resources.Load<Sprite>("sleep");
            iconResources.sprite = Resources.Load<Sprite>("sleep");
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.sleepBoost).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.boost).ToUpper();
            kindText.color = color[3];
            levelText.text = LanguageScript.get_string(LanguageScript.Title.quantity).ToUpper() + " :";
            levelText.color = color[2];
            resourcesText.text = settings.MySleep + string.Empty;
            numericText.text = "+" + quantity;
            startResource = settings.MySleep;
            settings.MySleep += quantity;
            endResource = settings.MySleep;
            StartCoroutine("ResourceValue");
        }
        else if (currLoot == loot.speed)
        {
            bonusBoostCard.SetActive(true);
            resourcesGO.SetActive(true);
            cardBB.sprite = Resources.Load<Sprite>("speed");
            iconResources.sprite = Resources.Load<Sprite>("speed");
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.speedBoost).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.boost).ToUpper();
            kindText.color = color[3];
            levelText.text = LanguageScript.get_string(LanguageScript.Title.quantity).ToUpper() + " :";
            levelText.color = color[2];
            resourcesText.text = settings.MySpeed + string.Empty;
            numericText.text = "+" + quantity;
            startResource = settings.MySpeed;
            settings.MySpeed += quantity;
            endResource = settings.MySpeed;
            StartCoroutine("ResourceValue");
        }
    }

   

    IEnumerator ResourceValue()
    {
        yield return new WaitForSeconds((0.9f + 0.4f));

        // Each step waits 0.5 / (endResource − startResource) seconds; a gain of 10 gives 0.05 s.
        // With no gain the float division gives infinity but the loop never runs, and a negative
        // gain likewise leaves the text at the old stock.
        float timing = 0.5f / (endResource - startResource);
        while (startResource < endResource)
        {
            // animationTime grows by the frame time at each step and is the Lerp fraction from the
            // current value toward the end; once it reaches 1, Lerp returns the end value.
            animationTime += Time.deltaTime * 1f;
            int tmpvalue = (int)startResource;
            startResource = (int)Mathf.Lerp(startResource, endResource, animationTime);
            // Truncation can leave the value unchanged, so it is pushed up by 1 to keep moving.
            // Example: 100 to 110 with animationTime 0.02 gives 100.2, truncated to 100, so 101 is
            // shown.
            if (tmpvalue == startResource)
            {
                startResource++;
            }
            // Within 1 of the end the value snaps to endResource, so the loop ends exactly on it.
            if (endResource - startResource <= 1)
            {
                startResource = endResource;
            }
            resourcesText.text = startResource + string.Empty;
            resourcesAnim.Play("pulseBackgroundReward");
            yield return new WaitForSeconds(timing);
        }
    }

    /// <summary>
    /// Gold, emeralds and lives follow the boost pattern: old stock shown, GameSettingsScript
    /// credited at once, ResourceValue counts up. Emeralds are stored in MyDiamond.
    /// </summary>
    public void RessourcesFormat(loot currLoot, int quantity)
    {
        if (currLoot == loot.gold)
        {
            // ICONS ACTIVE
            bonusBoostCard.SetActive(false);
            resourceCard.SetActive(true);
            sliderGO.SetActive(false);
            resourcesGO.SetActive(true);

            // SPRITES
            iconResources.sprite = Resources.Load<Sprite>("coin");
            iconCard.sprite = Resources.Load<Sprite>("coin");

            //  TEXTES
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.gold).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.resource).ToUpper();
            kindText.color = color[1];
            levelText.text = LanguageScript.get_string(LanguageScript.Title.youHave).ToUpper() + " :";
            levelText.color = color[2];
            resourcesText.text = settings.MyGold + string.Empty;
            numericText.text = "+" + quantity;
            startResource = settings.MyGold;
            settings.MyGold += quantity;
            endResource = settings.MyGold;
            StartCoroutine("ResourceValue");
        }
        else if (currLoot == loot.emerald)
        {
            // ICONS ACTIVE
            bonusBoostCard.SetActive(false);
            resourceCard.SetActive(true);
            sliderGO.SetActive(false);
            resourcesGO.SetActive(true);

            // SPRITES
            iconResources.sprite = Resources.Load<Sprite>("emerald");
            iconCard.sprite = Resources.Load<Sprite>("emerald");

            // TEXTES
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.emerald).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.resource).ToUpper();
            kindText.color = color[1];
            levelText.text = LanguageScript.get_string(LanguageScript.Title.emeraldStock).ToUpper() + " :";
            levelText.color = color[2];
            resourcesText.text = settings.MyDiamond + string.Empty;
            numericText.text = "+" + quantity;
            startResource = settings.MyDiamond;
            settings.MyDiamond += quantity;
            endResource = settings.MyDiamond;
            StartCoroutine("ResourceValue");
        }
        else if (currLoot == loot.life)
        {
            // ICONS ACTIVE
            bonusBoostCard.SetActive(false);
            resourceCard.SetActive(true);
            sliderGO.SetActive(false);
            resourcesGO.SetActive(true);

            // SPRITES
            iconResources.sprite = Resources.Load<Sprite>("hearth");
            iconCard.sprite = Resources.Load<Sprite>("hearth");

            // TEXTES
            nameItem.text = LanguageScript.get_string(LanguageScript.Title.lifeRenewal).ToUpper();
            kindText.text = LanguageScript.get_string(LanguageScript.Title.resource).ToUpper();
            kindText.color = color[1];
            levelText.text = LanguageScript.get_string(LanguageScript.Title.lifeStock).ToUpper() + " :";
            levelText.color = color[2];
            resourcesText.text = settings.MyLife + string.Empty;
            numericText.text = "+" + quantity;
            startResource = settings.MyLife;
            settings.MyLife += quantity;
            endResource = settings.MyLife;
            StartCoroutine("ResourceValue");
        }
    }
}
