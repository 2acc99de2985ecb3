/*
 * Drives the game's menu scene through the host's text commands and asserts what the player would
 * see and what gets saved. The commands tap buttons, load scenes, wait, press keys or call methods
 * on named objects, and each returns the host's output. The tests then read active flags, texts,
 * sprites and animator states of named objects, the GameSettingsScript counters and PlayerPrefs
 * keys. Scene state and PlayerPrefs carry over from one call to the next, so most tests first
 * write the keys they rely on and then reload the menu through Menu().
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu and the device-only calls, each through the host's menu scene and its commands.
public class MenuTests
{
	// ------------------------------------------------------------------ helpers

	static string Cmd(string line)
	{
		// Every command output is checked for "error:", so a failed tap or call stops the test at
		// that line rather than at a later, unrelated assertion.
		string output = Host.Command(line);
		Assert.DoesNotContain("error:", output);
		return output;
	}

	static GameObject Go(string name)
	{
		// FindAny is used instead of a plain lookup so that inactive objects such as closed popups
		// can still be found. That is what lets On() return false instead of failing.
		GameObject go = EngineHost.FindAny(name);
		// A missing object fails here with its name in the message. Txt, On and Anim all come
		// through this check.
		Assert.True(go != null, "no object " + name);
		return go;
	}

	static string Txt(string name) { return Go(name).GetComponent<Text>().text; }
	static bool On(string name) { return Go(name).activeSelf; }
	static GameSettingsScript Settings
	{
		get
		{
			// The persistent objects come with the first scene loaded.
			if (EngineHost.FindAny("GameSettings") == null)
				Cmd("load menu");
			// After the first load this object is reused, so later reads of Settings see the same
			// counters the menu shows.
			return Go("GameSettings").GetComponent<GameSettingsScript>();
		}
	}
	static string Anim(string name) { return Go(name).GetComponent<Animator>().CurrentState; }

	// A normal (not challenge) menu.
	static GameSettingsScript Menu()
	{
		// On the very first call there is no GameSettings yet, so the flag is skipped. The load
		// below creates the object with its default state.
		GameObject settings = EngineHost.FindAny("GameSettings");
		if (settings != null)
			settings.GetComponent<GameSettingsScript>().challenge = false;
		Cmd("load menu");
		return Settings;
	}

	/// <summary>
	/// Packs the year and the day of the year into one number, for example day 45 of year N gives
	/// N*1000+45. The tests write it to dayChallenge to mean the current day, and Today - 1 only as
	/// a value that differs from it.
	/// </summary>
	static int Today { get { DateTime now = DateTime.Now; return now.Year * 1000 + now.DayOfYear; } }

	// Where the daily challenge pays today (Monday gold, else a boost by weekday), and what it pays.
	static int ChallengeStock(GameSettingsScript s)
	{
		// Keeps the same weekday split as the reward icons checked in the launch test, so a payout
		// can be measured as the change in one counter.
		switch (DateTime.Now.DayOfWeek)
		{
			case DayOfWeek.Monday: return s.MyGold;
			case DayOfWeek.Tuesday: case DayOfWeek.Friday: return s.MyShield;
			case DayOfWeek.Wednesday: case DayOfWeek.Saturday: return s.MySleep;
			default: return s.MySpeed;
		}
	}

	static int[] ChallengeRewards()
	{
		PanelChallengeScript panel = Go("PanelChallenge").GetComponent<PanelChallengeScript>();
		// Monday pays from goldRewards, every other day from boostRewards. Index 0 to 2 are the
		// three tiers.
		return DateTime.Now.DayOfWeek == DayOfWeek.Monday ? panel.goldRewards : panel.boostRewards;
	}

	// ------------------------------------------------------------------ start-up

	[Fact]
	public void Startup_FreshSaveGift_CountersFollow_SecondStartKeepsValues()
	{
		// A fresh save path per run gives a first start with no save, so the start-up gift is
		// shown. Passing the same path again gives a second start that reads back what the first
		// one wrote.
		string save = Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));
		string first = Setup.RunHost(
			"show GoldCounter\nshow GemCounter\n" +
			"call GameSettings GameSettingsScript.set_MyGold 500\nshow GoldCounter\n" +
			"call GameSettings GameSettingsScript.set_MyDiamond 1234\nshow GemCounter\n" +
			"call GameSettings GameSettingsScript.set_MyStars 7\nshow StarsCounter\n" +
			"call GameSettings GameSettingsScript.set_MyMedalGold 3\nshow MedalCounter\n" +
			"call GameSettings GameSettingsScript.set_MyLife 25\nshow LifeCounter\n", save: save);
		Assert.DoesNotContain("error:", first);
		// Before any set_ call, the first start shows 200 gold and 1010 gems.
		Assert.Contains("GoldCounter [active] text=\"200\"", first);
		Assert.Contains("GemCounter [active] text=\"1010\"", first);
		// Each set_ call is followed by a show, so these assertions check that the counter text
		// updates as soon as the value changes.
		Assert.Contains("GoldCounter [active] text=\"500\"", first);
		Assert.Contains("GemCounter [active] text=\"1234\"", first);
		Assert.Contains("StarsCounter [active] text=\"7\"", first);
		Assert.Contains("MedalCounter [active] text=\"3\"", first);
		Assert.Contains("LifeCounter [active] text=\"25\"", first);

		// The second start reads the save: no second gift of 1000 gems.
		string second = Setup.RunHost("show GoldCounter\nshow GemCounter\nshow LifeCounter\n", save: save);
		Assert.Contains("GoldCounter [active] text=\"500\"", second);
		Assert.Contains("GemCounter [active] text=\"1234\"", second);
		Assert.Contains("LifeCounter [active] text=\"25\"", second);
	}

	// No saved time and no star on any level.
	static void ClearRecords()
	{
		// Covers levels 1 to 16 and star slots 0 to 2. A best time of -1 stands for no record, so
		// no medal is counted.
		for (int i = 1; i <= 16; i++)
		{
			PlayerPrefs.SetFloat("best_record" + i, -1f);
			for (int j = 0; j < 3; j++)
				PlayerPrefs.SetInt("level_" + i + "_" + j, 0);
		}
	}

	// ------------------------------------------------------------------ tabs

	[Fact]
	public void Tabs_EachTabHighlightsAlone_MapOpensOnLastLevel()
	{
		Menu();
		string[] tabs = { "Tab_shop", "Tab_upgrade", "Tab_map", "Tab_challenge", "Tab_settings" };
		string[] poses = { "shopPos", "upgradePos", "mapPos", "challengePos", "settingsPos" };
		for (int t = 0; t < tabs.Length; t++)
		{
			// Tapping a tab moves the Main animator to that tab's position state. The inner loop
			// then checks that exactly one tab uses color[1] and the pop animation while all the
			// others stay idle.
			Cmd("tap " + tabs[t]);
			Assert.Equal(poses[t], Anim("Main"));
			foreach (string other in tabs)
			{
				ButtonMenuScript tab = Go(other).GetComponent<ButtonMenuScript>();
				bool chosen = other == tabs[t];
				Assert.Equal(tab.color[chosen ? 1 : 0], tab.background.color);
				Assert.Equal(chosen ? "buttonOngletPop" : "buttonOngletIdle", Anim(other));
			}
		}

		// The map's background follows the scroll: 0..1 gives x 300..-300.
		Cmd("call MenuManager MenuManagerScript.ScrollChange 0.25,0");
		// 0.25 of the way along the scroll gives 300 - 0.25*600 = 150.
		Assert.Equal(150f, Go("BackgroundMap").transform.localPosition.x, 3);

		// The map is centred on the last level played (578 units a page)...
		Cmd("load level_3");
		Menu();
		Assert.Equal("mapPos", Anim("Main"));
		Assert.Equal(-2 * 578f, Go("ContentMap").transform.localPosition.x);
		// ...or, with none played this run, on the saved last launch.
		Settings.lastLevel = 0;
		PlayerPrefs.SetInt("LastLevelLaunch", 6);
		Menu();
		// LastLevelLaunch 6 gives -5*578, the same rule applied to the saved value.
		Assert.Equal(-5 * 578f, Go("ContentMap").transform.localPosition.x);
	}

	// ------------------------------------------------------------------ map

	[Fact]
	public void Map_ShowsSavedProgress_TotalsRecountedOnEachLoad()
	{
		// Clears every level first so that the counters reflect only the keys written below.
		ClearRecords();
		PlayerPrefs.SetInt("level_2_1", 1);
		PlayerPrefs.SetInt("SecretLevel2", 1);
		PlayerPrefs.SetInt("SecretLevel5", 2);
		PlayerPrefs.SetInt("SecretLevel6", 0);
		// A best time of 1 second counts as a medal, and so does a time equal to the gold time.
		// Together they give the MedalCounter of 2 checked below.
		PlayerPrefs.SetFloat("best_record2", 1f);
		PlayerPrefs.SetFloat("best_record3", Persistent.MedalTimes(3)[2]);   // at the gold time: a gold medal
		Menu();
		Assert.Equal(LanguageScript.get_string(7).ToUpper() + " 2", Txt("Title_2"));
		Assert.Equal(LanguageScript.get_string(7).ToUpper() + " 16", Txt("Title_16"));
		Assert.Equal("stars_empty", Go("Star_2_0").GetComponent<Image>().sprite.name);
		Assert.Equal("stars", Go("Star_2_1").GetComponent<Image>().sprite.name);
		// Secret texts show the saved count out of 2, including the 0/2 case.
		Assert.Equal("1/2", Txt("Secret_2"));
		Assert.Equal("2/2", Txt("Secret_5"));
		Assert.Equal("0/2", Txt("Secret_6"));
		// Only level_2_1 holds a star, so StarsCounter is 1.
		Assert.Equal("2", Txt("MedalCounter"));
		Assert.Equal("1", Txt("StarsCounter"));

		// A second load counts again from zero, and sees a new record.
		PlayerPrefs.SetFloat("best_record7", 1f);
		PlayerPrefs.SetInt("level_7_2", 1);
		Menu();
		// If the totals were added on top of the old ones, this would read 5 and 3 rather than 3
		// and 2.
		Assert.Equal("3", Txt("MedalCounter"));
		Assert.Equal("2", Txt("StarsCounter"));
		Assert.Equal("stars", Go("Star_7_2").GetComponent<Image>().sprite.name);
	}

	// ------------------------------------------------------------------ unlock

	[Fact]
	public void Unlock_Takes12Or24Gems_TooFewOpensGemShopAndTakesNothing()
	{
		PlayerPrefs.SetInt("unlock_level_5", 0);
		PlayerPrefs.SetInt("unlock_level_8", 0);
		GameSettingsScript s = Menu();
		// 30 gems pays for level 5 at 12, leaving 18, which is short of level 8's price of 24.
		s.MyDiamond = 30;
		Assert.True(On("Lock_5"));
		// The lock lies over the launch button: a tap opens the unlock, not the level.
		Assert.DoesNotContain("scene", Cmd("tap Launch_5"));
		Assert.True(On("Panel_unlock"));
		Assert.Equal("12", Txt("UnlockPrice"));
		Cmd("tap Button_unlockBuy");
		Assert.Equal(18, s.MyDiamond);
		Assert.False(On("Lock_5"));
		Assert.False(On("Panel_unlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlock_level_5"));

		// Level 8 costs 24: 18 gems are too few.
		Cmd("tap Lock_8");
		Assert.Equal("24", Txt("UnlockPrice"));
		Assert.Equal(Go("UnlockLevel").GetComponent<UnlockLevelScript>().redColor, Go("UnlockPrice").GetComponent<Text>().color);
		Cmd("tap Button_unlockBuy");
		Assert.Equal(18, s.MyDiamond);
		Assert.True(On("Lock_8"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlock_level_8"));
		Assert.False(On("Panel_unlock"));
		// When gems are short the buy takes nothing, closes the unlock panel and moves the menu to
		// the shop tab with its content at y 577.
		Assert.Equal("shopPos", Anim("Main"));
		Assert.Equal(577f, Go("ContentShop").transform.localPosition.y);

		s.MyDiamond = 24;
		Cmd("tap Lock_8");
		Cmd("tap Button_unlockBuy");
		// With exactly 24 gems the unlock goes through and leaves 0. Equal to the price is enough.
		Assert.Equal(0, s.MyDiamond);
		Assert.False(On("Lock_8"));

		// The opened locks stay open on the next load.
		Menu();
		Assert.False(On("Lock_5"));
		Assert.False(On("Lock_8"));
	}

	// ------------------------------------------------------------------ launch

	[Fact]
	public void Launch_MapButtonLoadsItsLevel()
	{
		PlayerPrefs.SetInt("unlock_level_4", 1);
		Menu();
		string output = Cmd("tap Launch_4");
		// One tap sets the static idlevel, saves LastLevelLaunch and loads that level's scene.
		Assert.Contains("scene level_4", output);
		Assert.Equal(4, LevelDataScript.idlevel);
		Assert.Equal(4, PlayerPrefs.GetInt("LastLevelLaunch"));
	}

	// ------------------------------------------------------------------ upgrade

	[Fact]
	public void Upgrade_ShowsStats_NeedGemsBuysMissingGold_GreyAtMaxOrFewCards()
	{
		GameSettingsScript s = Menu();
		s.MyLevelSeagull = 5;
		// 2+3+4+5 = 14 plus 6 is 20, exactly enough cards for the seagull.
		s.MySeagull = 20;      // 2+3+4+5 for levels 1-4, and 6 for level 5: enough
		s.MyLevelTNT = 5;
		s.MyTNT = 1;           // not enough cards
		s.MyLevelNitro = 8;
		s.MyNitro = 1000;      // enough cards, but at max level
		// 95 gold against a 450 price is the case the need-gems popup is built for.
		s.MyGold = 95;
		s.MyDiamond = 10;
		// The badge counts only the seagull, since TNT lacks cards and nitro is at level 8. That
		// gives a count of 1.
		Assert.True(On("UpgradeBadge"));
		Assert.Equal("1", Txt("UpgradeBadgeCount"));

		Cmd("tap Card_fly");
		Assert.True(On("Panel_upgradePopUp"));
		Assert.True(On("FlyCard"));
		// Level 5 gives 24 + 4 = 28. After the upgrade to level 6 it reads 29.
		Assert.Equal("28", Txt("SpeedValue"));             // 24 + 1 for each level above 1
		Assert.Equal("+1", Txt("UpgradeSpeedValue"));
		string sec = LanguageScript.get_string(36).ToLower();
		Assert.Equal(2.7.ToString() + sec, Txt("DurationValue"));
		Assert.Equal("+" + 0.1.ToString() + sec, Txt("UpgradeDurationValue"));
		// The price is red because 95 is below 450.
		Assert.Equal("450", Txt("UpgradePrice"));
		Assert.Equal(Go("PanelUpgrade").GetComponent<PanelUpgradeScript>().redColor, Go("UpgradePrice").GetComponent<Text>().color);

		// Short of gold: the need-gems popup offers the missing 355 gold for 36 gems; 10 gems open the gem shop.
		Cmd("tap Button_upgrade");
		Assert.Equal(5, s.MyLevelSeagull);
		Assert.True(On("NeedEmerald_popUp"));
		// 450 - 95 = 355 gold missing, offered for 36 gems. With only 10 gems the buy opens the
		// gem shop and neither counter changes.
		Assert.Equal("355", Txt("NeedEmerald_gold"));
		Assert.Equal("36", Txt("NeedEmerald_price"));
		Cmd("tap Button_needEmeraldBuy");
		Assert.True(On("Panel_gems"));
		Assert.Equal(95, s.MyGold);
		Assert.Equal(10, s.MyDiamond);
		Cmd("tap Button_gemsClose");

		s.MyDiamond = 100;
		Cmd("tap Button_upgrade");
		Cmd("tap Button_needEmeraldBuy");
		// 100 - 36 = 64 gems, and 95 + 355 = 450 gold, which is exactly the upgrade price. The
		// button then loses its grey material.
		Assert.Equal(64, s.MyDiamond);
		Assert.Equal(450, s.MyGold);
		Assert.Null(Go("Button_upgrade").GetComponent<Image>().material);
		Cmd("tap Button_upgrade");
		Assert.Equal(6, s.MyLevelSeagull);
		Assert.Equal(6, PlayerPrefs.GetInt("levelSeagull"));
		// The upgrade spends all 450 gold, saves levelSeagull as 6 and clears the badge.
		Assert.Equal(0, s.MyGold);
		Assert.Equal("29", Txt("SpeedValue"));
		Assert.False(On("UpgradeBadge"));

		// Too few cards (fly now, TNT) or max level (nitro): grey button, nothing changes.
		s.MyGold = 5000;
		foreach (string card in new[] { "fly", "tnt", "nitro" })
		{
			Cmd("tap Card_" + card);
			// Each blocked card shows the grey material and an empty duration gain. With 5000 gold
			// a tap still spends nothing and opens no popup.
			Assert.Equal("uiGrey", Go("Button_upgrade").GetComponent<Image>().material.name);
			Assert.Equal("", Txt("UpgradeDurationValue"));
			Cmd("tap Button_upgrade");
			Assert.Equal(5000, s.MyGold);
			Assert.False(On("NeedEmerald_popUp"));
		}
		Assert.Equal(6, s.MyLevelSeagull);
		Assert.Equal(5, s.MyLevelTNT);
		Assert.Equal(8, s.MyLevelNitro);
		Cmd("tap Button_upgradeClose");
		Assert.False(On("Panel_upgradePopUp"));
	}

	// ------------------------------------------------------------------ card shop

	[Fact]
	public void CardShop_BuyOneOrAll_StockPriceCredit_NewDayRestocks()
	{
		// Writing 0 to dayShop before loading makes the menu restock, with 30 cards in slot a and
		// 10 in slot c, and show the shop badge.
		PlayerPrefs.SetInt("dayShop", 0);
		GameSettingsScript s = Menu();
		Assert.Equal(30, PlayerPrefs.GetInt("cards_a"));
		Assert.Equal(10, PlayerPrefs.GetInt("cards_c"));
		Assert.True(On("Shop_badge"));
		Cmd("tap Tab_shop");
		// Opening the shop tab clears the badge.
		Assert.False(On("Shop_badge"));
		Assert.Equal("100", Txt("CardPrice_a"));
		Assert.False(On("CardSlider_a"));
		Assert.True(On("CardSlider_c"));

		s.MyGold = 100000;
		// A bought card adds to one of the three boosts, so the test compares their sum rather
		// than any single one.
		int boosts = s.MyShield + s.MySleep + s.MySpeed;
		Cmd("tap Card_a");
		Assert.True(On("CardShop_popUp"));
		Assert.Equal("100", Txt("CardShop_priceSmall"));
		Assert.Equal("46500", Txt("CardShop_priceBig"));   // 100 x (1 + ... + 30)
		Cmd("tap Button_buySmall");
		Assert.Equal(99900, s.MyGold);
		Assert.Equal(29, PlayerPrefs.GetInt("cards_a"));
		Assert.Equal(boosts + 1, s.MyShield + s.MySleep + s.MySpeed);
		// After one buy the next copy costs 200. The unit price follows how many have been bought,
		// both in the popup and on the card.
		Assert.Equal("200", Txt("CardShop_priceSmall"));
		Assert.Equal("200", Txt("CardPrice_a"));

		// All the skin slot's stock: ten copies of its skin.
		int copies = LevelTests.AllCopies();
		Cmd("tap Card_c");
		int small = int.Parse(Txt("CardShop_priceSmall")), big = int.Parse(Txt("CardShop_priceBig"));
		// 55 is 1+2+...+10, the same rising sum as slot a's 465 for 30 copies.
		Assert.Equal(55 * small, big);
		Cmd("tap Button_buyAll");
		Assert.Equal(99900 - big, s.MyGold);
		Assert.Equal(0, PlayerPrefs.GetInt("cards_c"));
		// Buying the whole skin slot adds its 10 copies to the skin totals counted by AllCopies.
		Assert.Equal(copies + 10, LevelTests.AllCopies());
		Assert.Equal("uiGrey", Go("Button_buyAll").GetComponent<Image>().material.name);
		// With a stock of 0 the small buy takes no gold either.
		Cmd("tap Button_buySmall");                          // nothing left: nothing bought
		Assert.Equal(99900 - big, s.MyGold);

		// Short of gold: the need-gems popup, nothing taken.
		s.MyGold = 50;
		// 50 gold is below slot a's 200 price.
		Cmd("tap Card_a");
		Cmd("tap Button_buySmall");
		Assert.True(On("NeedEmerald_popUp"));
		Assert.Equal(29, PlayerPrefs.GetInt("cards_a"));
		Assert.Equal(50, s.MyGold);
		Cmd("tap Button_needEmeraldClose");
		Cmd("tap Button_cardShopClose");
		Assert.False(On("CardShop_popUp"));

		// The same day keeps the stock; a new day restocks and shows the badge.
		Menu();
		// Reloading on the same stored day keeps the lowered stock of 29 and leaves the badge off.
		Assert.Equal(29, PlayerPrefs.GetInt("cards_a"));
		Assert.False(On("Shop_badge"));
		PlayerPrefs.SetInt("dayShop", 1);
		Menu();
		Assert.Equal(30, PlayerPrefs.GetInt("cards_a"));
		Assert.Equal(10, PlayerPrefs.GetInt("cards_c"));
		Assert.True(On("Shop_badge"));
		// The skin slot drawn again with another skin shows that skin's stars alone.
		OneCardScript c = Go("Card_c").GetComponent<OneCardScript>();
		// Drawing Crown and then Bonnet on the same card checks that the second draw replaces the
		// first skin's stars rather than adding to them.
		c.SameCard(OneCardScript.card.Render_Crown);
		c.SameCard(OneCardScript.card.Render_Bonnet);
		Assert.True(On("CardStar_c_0"));
		Assert.False(On("CardStar_c_2"));
	}

	// ------------------------------------------------------------------ skins

	[Fact]
	public void Skins_SelectOwned_BuyAtTenCopies_ProgressBelow()
	{
		PlayerPrefs.SetInt("unlock_skin_Render_Pirate", 1);
		PlayerPrefs.SetInt("unlock_skin_Render_Zombi", 0);
		// Zombi is locked with 4 of 10 copies, while Crown is locked with the full 10. Between
		// them they cover the progress case and the buy case.
		PlayerPrefs.SetInt("skin_Render_Zombi", 4);
		PlayerPrefs.SetInt("unlock_skin_Render_Crown", 0);
		PlayerPrefs.SetInt("skin_Render_Crown", 10);
		GameSettingsScript s = Menu();
		SkinsSettingsScript skins = Go("SkinsSettings").GetComponent<SkinsSettingsScript>();
		Assert.True(On("Skins_badge"));

		Cmd("tap SkinCard_Render_Pirate");
		Assert.True(On("Model_Render_Pirate"));
		Assert.False(On("Model_Render_Base_Skin"));
		Assert.True(On("Skins_owned"));
		Assert.True(On("SkinSelected_Render_Pirate"));
		// Selecting an owned skin shows its model, hides the base model and saves it as
		// selectedSkin.
		Assert.Equal((int)SkinsSettingsScript.Skins.Render_Pirate, PlayerPrefs.GetInt("selectedSkin"));

		Cmd("tap SkinCard_Render_Zombi");
		Assert.True(On("Model_Render_Zombi"));
		Assert.False(On("Model_Render_Pirate"));
		Assert.False(On("SkinSelected_Render_Pirate"));
		Assert.True(On("Skins_slider"));
		Assert.Equal(4f, Go("Skins_slider").GetComponent<Slider>().value);
		Assert.Equal("4/10", Txt("Skins_sliderText"));
		Assert.False(On("Button_buySkin"));
		// Previewing a skin the player does not own changes the shown model but leaves
		// selectedSkin on Pirate.
		Assert.Equal((int)SkinsSettingsScript.Skins.Render_Pirate, PlayerPrefs.GetInt("selectedSkin"));

		Cmd("tap SkinCard_Render_Crown");
		Assert.True(On("Button_buySkin"));
		Assert.Equal("1000", Txt("Skins_price"));   // an epic skin
		// 999 gold is one short of the epic price, so the buy opens the need-gems popup and the
		// skin stays locked.
		s.MyGold = 999;
		Cmd("tap Button_buySkin");
		Assert.True(On("NeedEmerald_popUp"));
		Assert.False(skins.UnlockedSkins(SkinsSettingsScript.Skins.Render_Crown));
		Cmd("tap Button_needEmeraldClose");
		s.MyGold = 1000;
		Cmd("tap Button_buySkin");
		Assert.Equal(0, s.MyGold);
		Assert.True(skins.UnlockedSkins(SkinsSettingsScript.Skins.Render_Crown));
		Assert.True(On("Skins_owned"));
		Assert.False(On("Button_buySkin"));
		// Buying at exactly 1000 unlocks the skin, spends all the gold and selects it at once.
		Assert.Equal((int)SkinsSettingsScript.Skins.Render_Crown, PlayerPrefs.GetInt("selectedSkin"));
	}

	// ------------------------------------------------------------------ daily challenge

	[Fact]
	public void DailyChallenge_LaunchPlaysTheLevel_TiersPaidOnceOnReturn()
	{
		// Writing Today with the reward flags cleared makes this the current challenge day with
		// nothing yet paid.
		PlayerPrefs.SetInt("dayChallenge", Today);
		PlayerPrefs.SetInt("newDayChallenge", 0);
		PlayerPrefs.SetInt("lastChallenge", -1);
		PlayerPrefs.SetInt("rewardWood", 0);
		PlayerPrefs.SetInt("rewardIron", 0);
		PlayerPrefs.SetInt("rewardGold", 0);
		PlayerPrefs.SetInt("LastLevelLaunch", 2);
		PlayerPrefs.SetInt("unlock_level_3", 1);
		GameSettingsScript s = Menu();
		Cmd("tap Tab_challenge");
		string[] words = Txt("Challenge_level").Split(' ');
		// The level number is the last word of the challenge title.
		int level = int.Parse(words[words.Length - 1]);
		int[] rewards = ChallengeRewards();
		string icon = DateTime.Now.DayOfWeek switch
		{
			DayOfWeek.Monday => "coin",
			DayOfWeek.Tuesday or DayOfWeek.Friday => "shield",
			DayOfWeek.Wednesday or DayOfWeek.Saturday => "sleep",
			_ => "speed",
		};
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal("x" + rewards[i], Txt("Challenge_rewardValue_" + i));
			Assert.Equal(icon, Go("Challenge_rewardIcon_" + i).GetComponent<Image>().sprite.name);
		}
		// The stock is read before the run so that the payout can be measured as a difference.
		int before = ChallengeStock(s);

		Assert.Contains("scene level_" + level, Cmd("tap Button_launchChallenge"));
		int[] times = Go("MedalReference").GetComponent<ChallengeReferenceScript>().GetTimer(level);
		Assert.True(On("challenge_main"));
		for (int i = 0; i < 3; i++)
			Assert.StartsWith(times[i].ToString(), Txt("challenge_time_" + i));
		// A challenge launch leaves LastLevelLaunch at 2, so the map keeps its own last level.
		Assert.Equal(2, PlayerPrefs.GetInt("LastLevelLaunch"));
		Cmd("enter StartLine");
		Cmd("wait 10");
		Cmd("enter ButtonStop");
		Cmd("wait 1");
		// A 10-second run reaches the top tier, index 2.
		Assert.Equal(2, PlayerPrefs.GetInt("lastChallenge"));

		Cmd("tap ButtonMenu");
		Assert.Contains("scene menu", Cmd("wait 3"));
		// Coming back from a challenge opens the challenge tab, marks all three tiers valid and
		// pays all three rewards.
		Assert.Equal("challengePos", Anim("Main"));
		for (int i = 0; i < 3; i++)
			Assert.True(On("Challenge_valid_" + i));
		Assert.Equal(before + rewards[0] + rewards[1] + rewards[2], ChallengeStock(s));

		// Paid once; a map launch afterwards is a normal run.
		Cmd("load menu");
		Cmd("wait 2");
		Assert.Equal("mapPos", Anim("Main"));
		// Reloading the menu opens on the map and pays nothing more.
		Assert.Equal(before + rewards[0] + rewards[1] + rewards[2], ChallengeStock(s));
		Cmd("tap Launch_3");
		Assert.False(s.challenge);
		Assert.False(On("challenge_main"));
		Assert.Equal(3, PlayerPrefs.GetInt("LastLevelLaunch"));
	}

	[Fact]
	public void DailyChallenge_TierFromTime_RaisedOnly_PaidUpToTier_NewDayRestarts()
	{
		// Settings loads a menu first if no GameSettings exists yet, so s is available before any
		// scene has been entered.
		GameSettingsScript s = Settings;
		int[] times = Persistent.ChallengeTimes(5);   // wood, iron, gold
		PlayerPrefs.SetInt("lastChallenge", -1);
		try
		{
			s.challenge = true;
			Cmd("load level_5");
			Cmd("enter StartLine");
			// One second under the iron time is still over the gold time, so the run reaches tier
			// 1.
			Cmd("wait " + (times[1] - 1));                 // under iron, over gold
			Cmd("enter ButtonStop");
			Cmd("wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("lastChallenge"));
			Cmd("load level_5");
			Cmd("enter StartLine");
			// Over the wood time reaches no tier. lastChallenge keeps 1 because only a higher tier
			// replaces it.
			Cmd("wait " + (times[0] + 1));                 // over wood: no tier, the best stays
			Cmd("enter ButtonStop");
			Cmd("wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("lastChallenge"));
		}
		finally
		{
			// Resetting the flag in finally keeps a failed assertion from leaving later tests on a
			// challenge run.
			s.challenge = false;
		}

		// Same day: the tiers reached (wood, iron) are paid once, gold is not.
		PlayerPrefs.SetInt("dayChallenge", Today);
		PlayerPrefs.SetInt("newDayChallenge", 0);
		PlayerPrefs.SetInt("rewardWood", 0);
		PlayerPrefs.SetInt("rewardIron", 0);
		PlayerPrefs.SetInt("rewardGold", 0);
		Menu();
		int[] rewards = ChallengeRewards();
		int before = ChallengeStock(s);
		Cmd("tap Tab_challenge");
		Cmd("tap Tab_challenge");
		Cmd("wait 2");
		// Tier 1 pays both wood and iron, but not gold. The tab is tapped twice and the payment is
		// still made only once.
		Assert.Equal(before + rewards[0] + rewards[1], ChallengeStock(s));
		Assert.True(On("Challenge_valid_1"));
		Assert.False(On("Challenge_valid_2"));
		Assert.Equal(0, PlayerPrefs.GetInt("rewardGold"));

		// A new day: the tiers start again and nothing is paid.
		PlayerPrefs.SetInt("dayChallenge", Today - 1);
		Menu();
		before = ChallengeStock(s);
		Cmd("tap Tab_challenge");
		Cmd("wait 2");
		Assert.Equal(before, ChallengeStock(s));
		Assert.Equal(-1, PlayerPrefs.GetInt("lastChallenge"));
		Assert.Equal(0, PlayerPrefs.GetInt("rewardWood"));
		Assert.Equal(0, PlayerPrefs.GetInt("rewardIron"));
		Assert.Equal(Today, PlayerPrefs.GetInt("dayChallenge"));
		Assert.False(On("Challenge_valid_0"));
		Assert.Equal(0f, Go("Challenge_slider").GetComponent<Slider>().value);
	}

	// ------------------------------------------------------------------ settings

	[Fact]
	public void Settings_ToggleTextAndSave_RestoredOnStart_PrivacyOpens()
	{
		// With 30fps, mute and notifSetting at 1, the texts read no, yes and yes.
		PlayerPrefs.SetInt("30fps", 1);
		PlayerPrefs.SetInt("mute", 1);
		PlayerPrefs.SetInt("notifSetting", 1);
		Menu();
		string yes = LanguageScript.get_string(85), no = LanguageScript.get_string(86);
		Assert.Equal(no, Txt("Text_battery"));
		Assert.Equal(yes, Txt("Text_sounds"));
		Assert.Equal(yes, Txt("Text_notif"));
		Cmd("tap Toggle_fps");
		Cmd("tap Toggle_sound");
		Cmd("tap Toggle_notif");
		Assert.Equal(yes, Txt("Text_battery"));
		Assert.Equal(no, Txt("Text_sounds"));
		Assert.Equal(no, Txt("Text_notif"));
		// Each toggle writes its new value straight to PlayerPrefs.
		Assert.Equal(0, PlayerPrefs.GetInt("30fps"));
		Assert.Equal(0, PlayerPrefs.GetInt("mute"));
		Assert.Equal(0, PlayerPrefs.GetInt("notifSetting"));

		// The frame rate and audio pause are set the other way before reloading, so the 30 and
		// true below can only come from applying the saved values on load.
		Application.targetFrameRate = 60;
		AudioListener.pause = false;
		Menu();
		Assert.Equal(yes, Txt("Text_battery"));
		Assert.Equal(no, Txt("Text_sounds"));
		Assert.Equal(no, Txt("Text_notif"));
		Assert.Equal(30, Application.targetFrameRate);
		Assert.True(AudioListener.pause);

		Cmd("tap Toggle_fps");
		Cmd("tap Toggle_sound");
		Cmd("tap Toggle_notif");
		Assert.Equal(1, PlayerPrefs.GetInt("30fps"));
		Assert.Equal(1, PlayerPrefs.GetInt("mute"));
		Assert.Equal(1, PlayerPrefs.GetInt("notifSetting"));
		// Switching back writes 1s and applies 60 frames per second and unpaused audio at once,
		// without a reload.
		Assert.Equal(60, Application.targetFrameRate);
		Assert.False(AudioListener.pause);

		// The tap reports an OpenURL whose path ends in privacy_policy.html.
		Assert.Matches("OpenURL \\S*/privacy_policy\\.html", Cmd("tap Button_privacy"));
	}

	// ------------------------------------------------------------------ back key

	[Fact]
	public void BackKey_EscapeClosesOpenPopups_InMenuAndLevel()
	{
		PlayerPrefs.SetInt("unlock_level_7", 0);
		GameSettingsScript s = Menu();
		// With 0 gold the card buy opens the need-gems popup, so three popups are open together.
		s.MyGold = 0;
		Cmd("tap Lock_7");
		Cmd("tap Card_a");
		Cmd("tap Button_buySmall");
		Assert.True(On("Panel_unlock") && On("CardShop_popUp") && On("NeedEmerald_popUp"));
		// One Escape closes all three.
		Cmd("key Escape");
		Assert.False(On("Panel_unlock"));
		Assert.False(On("CardShop_popUp"));
		Assert.False(On("NeedEmerald_popUp"));

		Cmd("load level_2");
		// Inside a level the boost panel also closes on Escape.
		Cmd("call Panel_boost PanelBoostScript.Show 0");
		Assert.True(On("boost_shop"));
		Cmd("key Escape");
		Assert.False(On("boost_shop"));

		// A new menu's panels subscribe again.
		Menu();
		Cmd("tap Lock_7");
		Cmd("key Escape");
		Assert.False(On("Panel_unlock"));
	}

	// ------------------------------------------------------------------ device-only calls

	[Fact]
	public void DeviceOnly_CallsOnStandIn_KeyFileCheckUnchanged()
	{
		Menu();
		// The key-file check opens the file and throws when it is missing, as on a device; no file is made.
		string key = Path.Combine(Application.persistentDataPath, "wikokey.txt");
		// The file is checked before and after the call, so the test shows the call neither needs
		// the file to exist nor creates it.
		Assert.False(File.Exists(key));
		string output = Host.Command("call Daldador DaldadorScript.LoadEncodedFile");
		Assert.Contains("FileNotFoundException", output);
		Assert.False(File.Exists(key));
	}
}
