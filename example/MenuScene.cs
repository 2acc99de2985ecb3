/*
 * Builds the whole menu scene in code, part by part, then wires each panel script to the objects
 * it drives. Button listeners are lambdas that read locals such as menuManager, panelUpgrade,
 * unlockLevel and settings when pressed, so those locals may still be null when the button is
 * made; each is assigned before Build returns. Panels that show a popup create it, fill the
 * script's fields and only then deactivate it. MenuManagerScript is added last because it takes
 * references to the tabs, the map content, the shop and the challenge panel built before it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene, built in code as the editor's scene file would hold it: the tabs, the map of the
/// 16 levels, the shop, the upgrade popup and its badge, the skins panel, the daily challenge, the
/// settings, the unlock, need-gems and gem-shop popups and the counters. Objects the scripts find
/// by name carry that name; every other object has a unique name a user can give to tap, call and
/// show. The persistent objects and MedalReference come from Persistent.Build, called before.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Red is handed to the settings, upgrade and unlock panels as their redColor, and it is the
	/// first entry of each card's colour array.
	/// </summary>
	static readonly Color Red = Kit.Rgb(230, 60, 60);
	/// <summary>
	/// Grey and Yellow make up every tab's two-colour array, in that order.
	/// </summary>
	static readonly Color Grey = Kit.Rgb(120, 120, 120);
	static readonly Color Yellow = Kit.Rgb(255, 200, 40);
	static readonly Color Blue = Kit.Rgb(60, 140, 230);

	/// <summary>
	/// Each step parents its objects under ones made earlier, so the order of sections matters only
	/// where a later field assignment needs an object that already exists.
	/// </summary>
	public static void Build()
	{
		// Filled in as the parts are built; the buttons' listeners read them when pressed.
		MenuManagerScript menuManager = null;
		// Captured by the challenge tab's second listener, which calls Refresh after GoChallenge;
		// it is assigned when the challenge section runs.
		PanelChallengeScript panelChallenge = null;
		TmpScriptLaunch launcher = null;
		UnlockLevelScript unlockLevel = null;

		// Made with no parent, so it is a root object beside the canvas.
		Kit.Make("PanelManager", null).AddComponent<PanelManagerScript>();
		GameObject canvas = Kit.Make("Canvas", null);

		// ---------------- counters ----------------
		GameObject top = Kit.Make("TopBar", canvas);
		// Each counter is a label whose FollowValueScript is set to the value it should show.
		Counter("GoldCounter", top, FollowValueScript.type.gold);
		Counter("GemCounter", top, FollowValueScript.type.diamond);
		Counter("StarsCounter", top, FollowValueScript.type.stars);
		Counter("MedalCounter", top, FollowValueScript.type.medalGold);
		Counter("LifeCounter", top, FollowValueScript.type.life);

		// ---------------- tabs ----------------
		GameObject tabs = Kit.Make("Tabs", canvas);
		// The int is the tab label's language reference, not a position; the positions come from
		// the order of menuManager.onglets at the end.
		ButtonMenuScript tabShop = Tab("Tab_shop", tabs, 1, () => menuManager.GoShop());
		ButtonMenuScript tabUpgrade = Tab("Tab_upgrade", tabs, 3, () => menuManager.GoUpgrade());
		ButtonMenuScript tabMap = Tab("Tab_map", tabs, 4, () => menuManager.GoMap());
		// Tab takes several actions, so this tab runs GoChallenge first and then the challenge
		// panel's Refresh.
		ButtonMenuScript tabChallenge = Tab("Tab_challenge", tabs, 5, () => menuManager.GoChallenge(), () => panelChallenge.Refresh());
		ButtonMenuScript tabSettings = Tab("Tab_settings", tabs, 6, () => menuManager.GoSettings());
		// Both badges start hidden as children of their tab buttons; they are handed to
		// shopCards.notif and panelChallenge.notifChallenge further down.
		GameObject shopBadge = Kit.Hidden("Shop_badge", tabShop.gameObject);
		GameObject challengeBadge = Kit.Hidden("Challenge_badge", tabChallenge.gameObject);

		// The upgrade badge: how many bonuses can level up now.
		NotificationMenuScript notification = Kit.Add<NotificationMenuScript>("UpgradeNotification", tabUpgrade.gameObject);
		// The badge is a child of the notification object, which is itself a child of the upgrade
		// tab button.
		GameObject upgradeBadge = Kit.Hidden("UpgradeBadge", notification.gameObject);
		notification.notifCard = upgradeBadge;
		notification.upgradeCards = Kit.Label("UpgradeBadgeCount", upgradeBadge);

		// The animated body that slides to the tab chosen.
		Animator mainAnim = Kit.Animated("Main", canvas);
		// Map, upgrade, skins, shop, challenge and settings are all parented here, so they move
		// with this animator; the popups are parented to the canvas instead.
		GameObject main = mainAnim.gameObject;

		// ---------------- map ----------------
		GameObject map = Kit.Make("Map", main);
		Image backgroundMap = Kit.Image("BackgroundMap", map);
		GameObject contentMap = Kit.Make("ContentMap", map);
		// Added before the level loop because every launch button's listener calls it.
		launcher = Kit.Add<TmpScriptLaunch>("Launcher", map);
		launcher.buttonRetry = Kit.Button("Button_retry", map).gameObject;
		launcher.buttonRetry2 = Kit.Button("Button_retry2", map).gameObject;
		Kit.Button("Button_video", map).gameObject.AddComponent<HideVideoScript>();

		// Indexed from zero, so level n's lock ends up at locks[n - 1].
		GameObject[] locks = new GameObject[Persistent.LevelCount];
		for (int n = 1; n <= Persistent.LevelCount; n++)
		{
			// A fresh copy for each pass, because the lambdas below would otherwise all share n
			// and see the value it has once the loop ends.
			int level = n;
			GameObject levelGO = Kit.Make("Level_" + n, contentMap);
			// Each level sits 578 units right of the one before it: level 1 at x 0, level 4 at 3 ×
			// 578 = 1734.
			levelGO.transform.localPosition = new Vector3((n - 1) * 578f, 0f, 0f);
			WorldMenuLevelScript world = levelGO.AddComponent<WorldMenuLevelScript>();
			world.level = n;
			world.title = Kit.Label("Title_" + n, levelGO);
			// Three stars per level; k is the star's mission index, 0 to 2, and every star starts
			// with the empty sprite.
			for (int k = 0; k < 3; k++)
			{
				Image starImage = Kit.Image("Star_" + n + "_" + k, levelGO);
				starImage.sprite = Resources.Load<Sprite>("stars_empty");
				StarsMenuScript star = starImage.gameObject.AddComponent<StarsMenuScript>();
				star.worldMenu = world;
				star.mission = k;
				star.myImage = starImage;
			}
			Kit.Label("Secret_" + n, levelGO).gameObject.AddComponent<SecretMenuScript>().worldMenu = world;
			// The scene name is built from the copied level, so Launch_7 loads "level_7".
			Kit.Button("Launch_" + n, levelGO, () => launcher.LaunchLevel("level_" + level));
			// The lock covers the launch button until the level is unlocked; pressing it offers
			// the unlock.
			locks[n - 1] = Kit.Button("Lock_" + n, levelGO, () => unlockLevel.Show(level)).gameObject;
		}
		// Gets the whole locks array, so its order must follow level numbers.
		LevelUnlockManagerScript unlockManager = Kit.Add<LevelUnlockManagerScript>("LevelUnlockManager", map);
		unlockManager.locks = locks;

		// ---------------- upgrade ----------------
		GameObject upgrade = Kit.Make("Upgrade", main);
		// Assigned in the popups section; the three card buttons below read it only when pressed.
		PanelUpgradeScript panelUpgrade = null;
		Kit.Label("Label_upgradeAvailable", upgrade).gameObject.AddComponent<LanguageReferenceScript>().reference = 50;
		Kit.Button("Card_fly", upgrade, () => panelUpgrade.OpenPanel("fly"));
		Kit.Button("Card_tnt", upgrade, () => panelUpgrade.OpenPanel("tnt"));
		Kit.Button("Card_nitro", upgrade, () => panelUpgrade.OpenPanel("nitro"));

		// ---------------- skins ----------------
		GameObject skins = Kit.Make("Skins", main);
		PanelSkinsScript panelSkins = Kit.Add<PanelSkinsScript>("PanelSkins", skins);
		GameObject skinCards = Kit.Make("SkinCards", skins);
		// Both skin loops below walk this same array, so the card at index c and the model at
		// index c belong to the same skin.
		Array allSkins = Enum.GetValues(typeof(SkinsSettingsScript.Skins));
		CardSkinsScript[] cards = new CardSkinsScript[allSkins.Length];
		int c = 0;
		foreach (SkinsSettingsScript.Skins skin in allSkins)
		{
			// Declared before the button so the listener can refer to it; it is filled in after
			// the button exists.
			CardSkinsScript card = null;
			Button cardButton = Kit.Button("SkinCard_" + skin, skinCards, () => card.Select());
			// The card's sprite is loaded from Resources under the skin's enum name.
			cardButton.GetComponent<Image>().sprite = Resources.Load<Sprite>(skin.ToString());
			card = cardButton.gameObject.AddComponent<CardSkinsScript>();
			card.skin = skin;
			card.panelSkins = panelSkins;
			card.selected = Kit.Hidden("SkinSelected_" + skin, cardButton.gameObject);
			cards[c++] = card;
		}
		panelSkins.allCards = cards;
		SkinsPlayerScript skinsPlayer = Kit.Add<SkinsPlayerScript>("SkinsPlayer", skins);
		GameObject[] models = new GameObject[allSkins.Length];
		c = 0;
		foreach (SkinsSettingsScript.Skins skin in allSkins)
		{
			models[c] = Kit.Make("Model_" + skin, skinsPlayer.gameObject);
			// Of all the models, only the base skin is left active.
			if (skin != SkinsSettingsScript.Skins.Render_Base_Skin)
				models[c].SetActive(false);
			c++;
		}
		skinsPlayer.allSkins = models;
		panelSkins.playerSkin = skinsPlayer;
		Slider skinsSlider = Kit.Slider("Skins_slider", skins, 10f);
		panelSkins.sliderGO = skinsSlider.gameObject;
		panelSkins.textSlider = Kit.Label("Skins_sliderText", skinsSlider.gameObject);
		// The slider, buy button, owned mark and badge all start hidden; PanelSkinsScript controls
		// when they appear.
		skinsSlider.gameObject.SetActive(false);
		Button buySkin = Kit.Button("Button_buySkin", skins, () => panelSkins.BuySkins());
		panelSkins.goButton = buySkin.gameObject;
		panelSkins.price = Kit.Label("Skins_price", buySkin.gameObject);
		buySkin.gameObject.SetActive(false);
		panelSkins.valid = Kit.Hidden("Skins_owned", skins);
		panelSkins.notif = Kit.Hidden("Skins_badge", skins);
		panelSkins.textNotif = Kit.Label("Skins_badgeCount", panelSkins.notif);

		// ---------------- shop ----------------
		GameObject shop = Kit.Make("Shop", main);
		PanelShopScript panelShop = Kit.Add<PanelShopScript>("PanelShop", shop);
		panelShop.ongletPromo = Kit.Button("Onglet_promo", shop).gameObject;
		GameObject contentShop = Kit.Make("ContentShop", shop);
		Kit.Label("Label_shop", contentShop).gameObject.AddComponent<LanguageReferenceScript>().reference = 1;
		Kit.Label("Label_noAds", contentShop).gameObject.AddComponent<LanguageReferenceScript>().reference = 2;
		// Placed on the canvas rather than under the shop, so its popup is not moved by the main
		// animator.
		PanelCardShopScript panelCardShop = Kit.Add<PanelCardShopScript>("PanelCardShop", canvas);
		ShopCardsScript shopCards = Kit.Add<ShopCardsScript>("ShopCards", contentShop);
		shopCards.notif = shopBadge;
		// The three slots use ids a, b and c, giving objects named Card_a, Card_b and Card_c.
		shopCards.a = ShopCard(OneCardScript.id.a, contentShop, panelCardShop);
		shopCards.b = ShopCard(OneCardScript.id.b, contentShop, panelCardShop);
		shopCards.c = ShopCard(OneCardScript.id.c, contentShop, panelCardShop);
		Kit.Button("Button_gemsShop", contentShop, () => menuManager.GoShopGems());
		Kit.Button("Button_goldShop", contentShop, () => menuManager.GoShopGold());

		// ---------------- challenge ----------------
		GameObject challenge = Kit.Make("Challenge", main);
		// From here on the challenge tab's Refresh listener reaches this panel.
		panelChallenge = Kit.Add<PanelChallengeScript>("PanelChallenge", challenge);
		Kit.Label("Label_challenge", challenge).gameObject.AddComponent<LanguageReferenceScript>().reference = 5;
		Text challengeInfo = Kit.Label("Label_challengeInfo", challenge);
		LanguageReferenceScript infoRef = challengeInfo.gameObject.AddComponent<LanguageReferenceScript>();
		infoRef.reference = 141;
		infoRef.lower = true;
		panelChallenge.levelText = Kit.Label("Challenge_level", challenge);
		panelChallenge.raking_name = Kit.Label("Challenge_rankingName", challenge);
		panelChallenge.ranking_time = Kit.Label("Challenge_rankingTime", challenge);
		// Two level images, indexes 0 and 1.
		panelChallenge.imageLevel = new[] { Kit.Image("Challenge_levelImage_0", challenge), Kit.Image("Challenge_levelImage_1", challenge) };
		panelChallenge.slider = Kit.Slider("Challenge_slider", challenge, 100f);
		// The five per-tier arrays all hold 3 entries and are filled below at the same index i,
		// one tier per index.
		panelChallenge.valueRewards = new Text[3];
		panelChallenge.spriteRewards = new Image[3];
		panelChallenge.allValid = new GameObject[3];
		panelChallenge.allGoRewards = new GameObject[3];
		panelChallenge.allAnim = new Animator[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject tier = Kit.Make("Challenge_tier_" + i, challenge);
			panelChallenge.valueRewards[i] = Kit.Label("Challenge_rewardValue_" + i, tier);
			panelChallenge.spriteRewards[i] = Kit.Image("Challenge_rewardIcon_" + i, tier);
			panelChallenge.allValid[i] = Kit.Hidden("Challenge_valid_" + i, tier);
			panelChallenge.allGoRewards[i] = Kit.Make("Challenge_reward_" + i, tier);
			// The chest's animation plays once its tier is paid.
			Animator chest = Kit.Animated("Challenge_chest_" + i, tier);
			// Disabled, so the chest stays still until the panel turns its animator on.
			chest.enabled = false;
			panelChallenge.allAnim[i] = chest;
		}
		panelChallenge.rankingPos = new Text[3];
		panelChallenge.rankingName = new Text[3];
		panelChallenge.rankingScore = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			// The position labels are fixed text: "1", "2" and "3".
			panelChallenge.rankingPos[i] = Kit.Label("Ranking_pos_" + i, challenge, (i + 1).ToString());
			panelChallenge.rankingName[i] = Kit.Label("Ranking_name_" + i, challenge);
			panelChallenge.rankingScore[i] = Kit.Label("Ranking_score_" + i, challenge);
		}
		// Rewards of the wood, iron and gold tiers: gold on Mondays, a boost the other days.
		panelChallenge.goldRewards = new[] { 100, 250, 500 };
		// Index i of both reward arrays belongs to tier i, so the middle tier gives 250 gold or a
		// boost of 2.
		panelChallenge.boostRewards = new[] { 1, 2, 3 };
		panelChallenge.notifChallenge = challengeBadge;
		panelChallenge.loading = Kit.Hidden("Challenge_loading", challenge);
		// The button reads this local, which already holds the built panel.
		PanelChallengeScript challengeScript = panelChallenge;
		Kit.Button("Button_launchChallenge", challenge, () => challengeScript.LaunchChallenge());

		// ---------------- settings ----------------
		GameObject settingsGO = Kit.Make("Settings", main);
		Kit.Label("Label_battery", settingsGO).gameObject.AddComponent<LanguageReferenceScript>().reference = 84;
		Kit.Label("Label_sounds", settingsGO).gameObject.AddComponent<LanguageReferenceScript>().reference = 138;
		Kit.Label("Label_notif", settingsGO).gameObject.AddComponent<LanguageReferenceScript>().reference = 97;
		// The settings buttons are made before the SettingsScript is added, so their listeners
		// read this local, which is set further down.
		SettingsScript settings = null;
		Button toggleFps = Kit.Button("Toggle_fps", settingsGO, () => settings.ToggleFps());
		Button toggleSound = Kit.Button("Toggle_sound", settingsGO, () => settings.ToggleSounds());
		Button toggleNotif = Kit.Button("Toggle_notif", settingsGO, () => settings.ToggleNotif());
		Text textBattery = Kit.Label("Text_battery", toggleFps.gameObject);
		Text textSounds = Kit.Label("Text_sounds", toggleSound.gameObject);
		Text textNotif = Kit.Label("Text_notif", toggleNotif.gameObject);
		Button privacy = Kit.Button("Button_privacy", settingsGO, () => settings.OpenPrivacy());
		Text privacyLabel = Kit.Label("Label_privacy", privacy.gameObject);
		LanguageReferenceScript privacyRef = privacyLabel.gameObject.AddComponent<LanguageReferenceScript>();
		privacyRef.reference = 130;
		privacyRef.lower = true;
		privacyLabel.gameObject.AddComponent<ForceUppercaseScript>();
		Kit.Button("Button_achievements", settingsGO, () => settings.ShowAchievements());
		// There are two rate buttons with the same action; each one's OSHiderScript names the
		// platform it belongs to.
		Kit.Button("Button_rateAndroid", settingsGO, () => settings.Rate()).gameObject.AddComponent<OSHiderScript>().OS = OSHiderScript.visible.Android;
		Kit.Button("Button_rateIos", settingsGO, () => settings.Rate()).gameObject.AddComponent<OSHiderScript>().OS = OSHiderScript.visible.iOS;
		GameObject[] ads = { Kit.Make("Ads_0", settingsGO), Kit.Make("Ads_1", settingsGO), Kit.Make("Ads_2", settingsGO) };
		// Added only after the toggles and their texts exist, because its fields point at them.
		settings = Kit.Add<SettingsScript>("PanelSettings", settingsGO);
		settings.toggleFps = toggleFps.GetComponent<Image>();
		settings.toggleSound = toggleSound.GetComponent<Image>();
		settings.toggleNotif = toggleNotif.GetComponent<Image>();
		settings.textBattery = textBattery;
		settings.textSounds = textSounds;
		settings.textNotif = textNotif;
		settings.adsElement = ads;
		settings.redColor = Red;

		// Device-only parts: the install referrer and the key-file check.
		Text referrer = Kit.Label("SecondTest", settingsGO);
		referrer.gameObject.AddComponent<SecondTestScript>().test = referrer;
		Kit.Make("Daldador", settingsGO).AddComponent<DaldadorScript>();

		// ---------------- popups ----------------
		// Gem shop: shown only (no purchase is rebuilt).
		PanelGemsScript panelGems = Kit.Add<PanelGemsScript>("PanelGems", canvas);
		// Only this inner object is hidden; PanelGemsScript stays on an active object and shows or
		// hides mainGO.
		GameObject gems = Kit.Make("Panel_gems", panelGems.gameObject);
		Kit.Label("Label_gems", gems).gameObject.AddComponent<LanguageReferenceScript>().reference = 32;
		Kit.Button("Button_gemsClose", gems, () => panelGems.Hide());
		gems.SetActive(false);
		panelGems.mainGO = gems;

		// Not enough gold: buy the missing gold with gems. Found by name, so always active.
		GameObject needEmerald = Kit.Make("Panel_needEmerald", canvas);
		PanelNeedEmeraldScript panelNeed = needEmerald.AddComponent<PanelNeedEmeraldScript>();
		GameObject needPopUp = Kit.Make("NeedEmerald_popUp", needEmerald);
		Kit.Label("Label_notEnoughGold", needPopUp).gameObject.AddComponent<LanguageReferenceScript>().reference = 59;
		Kit.Label("Label_buyMissingGold", needPopUp).gameObject.AddComponent<LanguageReferenceScript>().reference = 60;
		panelNeed.goldText = Kit.Label("NeedEmerald_gold", needPopUp);
		panelNeed.priceText = Kit.Label("NeedEmerald_price", needPopUp);
		Kit.Button("Button_needEmeraldBuy", needPopUp, () => panelNeed.Buy());
		Kit.Button("Button_needEmeraldClose", needPopUp, () => panelNeed.Close());
		// The popup starts hidden while its parent, which holds the script, stays active.
		needPopUp.SetActive(false);
		panelNeed.popUp = needPopUp;
		panelNeed.panelGems = panelGems;
		// The skins panel and the card shop share this one popup.
		panelSkins.panelNeedEmerald = panelNeed;

		// The upgrade popup.
		panelUpgrade = Kit.Add<PanelUpgradeScript>("PanelUpgrade", canvas);
		Animator upgradeAnim = Kit.Animated("Panel_upgradePopUp", canvas);
		GameObject upPop = upgradeAnim.gameObject;
		panelUpgrade.panelPopUp = upPop;
		panelUpgrade.panelAnim = upgradeAnim;
		panelUpgrade.flyCards = Kit.Make("FlyCard", upPop);
		panelUpgrade.tntCards = Kit.Make("TntCard", upPop);
		panelUpgrade.nitroCards = Kit.Make("NitroCard", upPop);
		panelUpgrade.punchline = Kit.Label("Punchline", upPop);
		panelUpgrade.speedTitle = Kit.Label("SpeedTitle", upPop);
		panelUpgrade.speedText = Kit.Label("SpeedText", upPop);
		panelUpgrade.speedValue = Kit.Label("SpeedValue", upPop);
		panelUpgrade.upgradeSpeedValue = Kit.Label("UpgradeSpeedValue", upPop);
		panelUpgrade.durationTitle = Kit.Label("DurationTitle", upPop);
		panelUpgrade.durationText = Kit.Label("DurationText", upPop);
		panelUpgrade.durationValue = Kit.Label("DurationValue", upPop);
		panelUpgrade.upgradeDurationValue = Kit.Label("UpgradeDurationValue", upPop);
		Button upgradeButton = Kit.Button("Button_upgrade", upPop, () => panelUpgrade.Upgrade());
		panelUpgrade.buttonImage = upgradeButton.GetComponent<Image>();
		panelUpgrade.iconImage = Kit.Image("Icon_upgrade", upgradeButton.gameObject);
		panelUpgrade.textButton = Kit.Label("Text_upgrade", upgradeButton.gameObject);
		panelUpgrade.textButton.gameObject.AddComponent<LanguageReferenceScript>().reference = 3;
		panelUpgrade.priceValue = Kit.Label("UpgradePrice", upgradeButton.gameObject);
		Kit.Button("Button_upgradeClose", upPop, () => panelUpgrade.ClosePanel());
		panelUpgrade.redColor = Red;
		// UiGrey makes a new material on each call, so the upgrade panel and the card shop each
		// get their own.
		panelUpgrade.uiGrey = UiGrey();
		// Deactivated only after every field under it has been wired.
		upPop.SetActive(false);

		// The card popup of the shop.
		Animator cardAnim = Kit.Animated("CardShop_popUp", panelCardShop.gameObject);
		GameObject cardPop = cardAnim.gameObject;
		panelCardShop.popUp = cardPop;
		panelCardShop.myAnimator = cardAnim;
		panelCardShop.nameItem = Kit.Label("CardShop_name", cardPop);
		panelCardShop.kind = Kit.Label("CardShop_kind", cardPop);
		panelCardShop.quantityTxt = Kit.Label("CardShop_quantity", cardPop);
		// Four icon slots, 0 to 3, each a separate child image.
		panelCardShop.iconItem = new Image[4];
		for (int i = 0; i < 4; i++)
			panelCardShop.iconItem[i] = Kit.Image("CardShop_icon_" + i, cardPop);
		panelCardShop.allStars = new[] { Kit.Hidden("CardShop_star_0", cardPop), Kit.Hidden("CardShop_star_1", cardPop), Kit.Hidden("CardShop_star_2", cardPop) };
		Slider cardSlider = Kit.Slider("CardShop_slider", cardPop, 10f);
		SkinsSliderScript cardSliderSkin = cardSlider.gameObject.AddComponent<SkinsSliderScript>();
		cardSliderSkin.text = Kit.Label("CardShop_sliderText", cardSlider.gameObject);
		panelCardShop.slider = cardSlider.gameObject;
		panelCardShop.sliderSkin = cardSliderSkin;
		Button buySmall = Kit.Button("Button_buySmall", cardPop, () => panelCardShop.BuySmall());
		panelCardShop.backgroundSmall = buySmall.GetComponent<Image>();
		panelCardShop.nameSmall = Kit.Label("CardShop_nameSmall", buySmall.gameObject);
		panelCardShop.priceSmall = Kit.Label("CardShop_priceSmall", buySmall.gameObject);
		Button buyAll = Kit.Button("Button_buyAll", cardPop, () => panelCardShop.BuyAll());
		panelCardShop.backgroundBig = buyAll.GetComponent<Image>();
		panelCardShop.nameBig = Kit.Label("CardShop_nameBig", buyAll.gameObject);
		panelCardShop.nbrBig = Kit.Label("CardShop_nbrBig", buyAll.gameObject);
		panelCardShop.priceBig = Kit.Label("CardShop_priceBig", buyAll.gameObject);
		Kit.Button("Button_cardShopClose", cardPop, () => panelCardShop.ClosePanel());
		panelCardShop.uiGrey = UiGrey();
		panelCardShop.panelNeedEmerald = panelNeed;
		// The same colour order as every shop card gets in ShopCard: red, yellow, blue.
		panelCardShop.color = new[] { Red, Yellow, Blue };
		cardPop.SetActive(false);

		// Unlock a level with gems.
		unlockLevel = Kit.Add<UnlockLevelScript>("UnlockLevel", canvas);
		Animator unlockAnim = Kit.Animated("Panel_unlock", canvas);
		GameObject unlockPop = unlockAnim.gameObject;
		Kit.Label("Label_unlockTitle", unlockPop).gameObject.AddComponent<LanguageReferenceScript>().reference = 131;
		Button unlockBuy = Kit.Button("Button_unlockBuy", unlockPop, () => unlockLevel.Buy());
		Kit.Label("Label_unlockNow", unlockBuy.gameObject).gameObject.AddComponent<LanguageReferenceScript>().reference = 132;
		unlockLevel.textPrice = Kit.Label("UnlockPrice", unlockBuy.gameObject);
		// The video button starts hidden.
		unlockLevel.unlockGO = Kit.Button("Button_unlockVideo", unlockPop, () => unlockLevel.LaunchVideo()).gameObject;
		unlockLevel.unlockGO.SetActive(false);
		unlockLevel.loadGO = Kit.Make("Unlock_loading", unlockPop);
		Kit.Button("Button_unlockClose", unlockPop, () => unlockLevel.Close());
		unlockPop.SetActive(false);
		unlockLevel.mainGO = unlockPop;
		unlockLevel.redColor = Red;
		// The unlock popup gets the same manager that holds the level locks.
		unlockLevel.unlockManager = unlockManager;

		// ---------------- the menu manager ----------------
		menuManager = Kit.Add<MenuManagerScript>("MenuManager", canvas);
		menuManager.backgroundMap = backgroundMap;
		menuManager.contentScroll = contentMap.GetComponent<RectTransform>();
		menuManager.mainAnim = mainAnim;
		// Tab order here is shop, upgrade, map, challenge, settings, the order they were made in,
		// whatever their label numbers.
		menuManager.onglets = new[] { tabShop, tabUpgrade, tabMap, tabChallenge, tabSettings };
		menuManager.contentShop = contentShop.GetComponent<RectTransform>();
		menuManager.shopCardsScript = shopCards;
		menuManager.panelChallenge = panelChallenge;
		menuManager.panelShop = panelShop;
		// Set here because menuManager did not exist when the unlock popup was built.
		unlockLevel.menuManager = menuManager;
	}

	/// <summary>
	/// A new material from the "UI/Grey" shader, named uiGrey.
	/// </summary>
	static Material UiGrey()
	{
		Material m = new Material(Shader.Find("UI/Grey"));
		m.name = "uiGrey";
		return m;
	}

	/// <summary>
	/// A label whose FollowValueScript is told which value it tracks.
	/// </summary>
	static void Counter(string name, GameObject parent, FollowValueScript.type type)
	{
		FollowValueScript f = Kit.Label(name, parent).gameObject.AddComponent<FollowValueScript>();
		f.myType = type;
	}

	/// <summary>
	/// Gives every tab a button running the given actions in order, an Animator, a ButtonMenuScript
	/// coloured grey and yellow, and a label. The label's name comes from the tab's, e.g. Tab_shop
	/// gives Label_tab_shop.
	/// </summary>
	static ButtonMenuScript Tab(string name, GameObject parent, int label, params Action[] onClick)
	{
		Button b = Kit.Button(name, parent, onClick);
		b.gameObject.AddComponent<Animator>();
		ButtonMenuScript tab = b.gameObject.AddComponent<ButtonMenuScript>();
		tab.background = b.GetComponent<Image>();
		tab.color = new[] { Grey, Yellow };
		Kit.Label(name.Replace("Tab_", "Label_tab_"), b.gameObject).gameObject.AddComponent<LanguageReferenceScript>().reference = label;
		return tab;
	}

	// One of the shop's three card slots: a button opening the card popup.
	static OneCardScript ShopCard(OneCardScript.id id, GameObject parent, PanelCardShopScript panelCards)
	{
		// Captured by the button's listener before it is assigned; it is set once every child
		// exists, and it is read only when the button is pressed.
		OneCardScript card = null;
		Button b = Kit.Button("Card_" + id, parent, () => card.CallPanelCards());
		GameObject go = b.gameObject;
		Text nameItem = Kit.Label("CardName_" + id, go);
		Text kind = Kit.Label("CardKind_" + id, go);
		Text price = Kit.Label("CardPrice_" + id, go);
		Image icon = Kit.Image("CardIcon_" + id, go);
		// Three stars per card, named by slot and index, such as CardStar_b_2.
		GameObject[] stars = { Kit.Hidden("CardStar_" + id + "_0", go), Kit.Hidden("CardStar_" + id + "_1", go), Kit.Hidden("CardStar_" + id + "_2", go) };
		Slider slider = Kit.Slider("CardSlider_" + id, go, 10f);
		SkinsSliderScript sliderSkin = slider.gameObject.AddComponent<SkinsSliderScript>();
		sliderSkin.text = Kit.Label("CardSliderText_" + id, slider.gameObject);
		// Added after the children so that its fields can be filled right away.
		card = go.AddComponent<OneCardScript>();
		card.nameItem = nameItem;
		card.kind = kind;
		card.price = price;
		card.icon = icon;
		card.allStars = stars;
		card.slider = slider.gameObject;
		card.panelCards = panelCards;
		card.currID = id;
		card.color = new[] { Red, Yellow, Blue };
		return card;
	}
}
