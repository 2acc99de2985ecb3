/*
 * Plays the game's level scenes through a line-based host. C sends commands such as load, enter
 * with an object's name, tap, touch and untouch, move and stop for the joystick, call, and wait in
 * seconds of game time. The tests then read state through named objects, their components, the
 * GameSettings object and PlayerPrefs. Load readies prefs and settings before loading level_N, and
 * Run adds a timed pass from StartLine to ButtonStop that returns the medal. GameSettings,
 * PlayerPrefs and PanelEndScript.medalRef carry over between loads and tests, so tests that change
 * settings restore them in finally blocks.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The levels, played through the host's level scenes and commands.
public class LevelTests
{
	// ------------------------------------------------------------------ helpers

	static string C(string line) { return Host.Command(line); }

	/// <summary>
	/// Also used for objects the tests expect to be inactive, such as PanelEnd before a level ends.
	/// </summary>
	static GameObject Obj(string name) { return EngineHost.FindAny(name); }

	static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

	static string Text(string name) { return Get<Text>(name).text; }

	/// <summary>
	/// Looked up again on every use, so it always reaches the GameSettings object present at that
	/// moment.
	/// </summary>
	static GameSettingsScript Settings { get { return GameObject.Find("GameSettings").GetComponent<GameSettingsScript>(); } }

	static MissionsLevelScript Missions { get { return Get<MissionsLevelScript>("Missions"); } }

	static Vector3 PlayerPos { get { return Obj("Voulpy").transform.position; } }

	/// <summary>
	/// A death is read from the shield button turning non-interactable; the tests expect it to come
	/// back within about 2.7 to 3 s, as a new life starts.
	/// </summary>
	static bool PlayerDead { get { return !Get<Button>("Button_shield").interactable; } }

	// Loads level_N outside a challenge, tutorials and first-time panels already seen; arrange runs
	// before the load (prefs, settings).
	static void Load(int level, Action arrange = null, bool challenge = false)
	{
		// Only the first load goes through the menu; after that the GameSettings object already
		// exists and is kept from load to load.
		if (GameObject.Find("GameSettings") == null)
			C("load menu");
		// No joystick move left held by an earlier test.
		C("stop");
		// Marks every tutorial and first-time help as seen, so the level starts straight into
		// play. arrange runs after these lines, so a test can set any of them back to 0.
		foreach (string key in new[] { "tutoFinish", "tutolevel2", "FirstTimePlaneur", "FirstTimeTnt", "FirstTimeNitro" })
			PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.SetInt("firstTuto", 2);
		// Both values are set before the scene loads, so the level starts in or out of a challenge
		// as set here.
		Settings.challenge = challenge;
		Settings.lastLevel = level;
		if (arrange != null)
			arrange();
		// The host's answer to a load names the scene it loaded; any other answer fails the test
		// at once.
		Assert.Contains("scene level_" + level, C("load level_" + level));
	}

	// Runs level_N from the start line to the stop button in about `seconds`; returns the medal.
	static int Run(int level, int seconds, Action arrange = null)
	{
		Load(level, arrange);
		// The level timer runs from the first StartLine entry to ButtonStop, so the time recorded
		// is about seconds. The 0.5 s wait covers the end panel's delay, which lies between 0.3
		// and 0.4 s.
		C("enter StartLine");
		C("wait " + seconds);
		C("enter ButtonStop");
		C("wait 0.5");
		Assert.True(Obj("PanelEnd").activeSelf);
		// A static value left by the end panel: 3 for gold, 2 for silver, 1 for bronze, as the
		// level-5 tests show.
		return PanelEndScript.medalRef;
	}

	/// <summary>
	/// Strips any leading + and x characters before parsing, so "+12" gives 12 and "x3" gives 3;
	/// any other text makes int.Parse throw.
	/// </summary>
	static int Quantity(string name) { return int.Parse(Text(name).TrimStart('+', 'x'), CultureInfo.InvariantCulture); }

	/// <summary>
	/// Sums the copies held of every Skins value. Comparing the totals before and after a reward
	/// shows how many skin copies were credited, whichever skin was drawn.
	/// </summary>
	internal static int AllCopies()
	{
		SkinsSettingsScript skins = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
		int sum = 0;
		foreach (SkinsSettingsScript.Skins s in Enum.GetValues(typeof(SkinsSettingsScript.Skins)))
			sum += skins.GetValueSkins(s);
		return sum;
	}

	/// <summary>
	/// Gives "none" when the star image has no sprite, otherwise the sprite's name, which is
	/// "stars" for a lit star.
	/// </summary>
	static string StarSprite(int slot) { Sprite s = Get<Image>("star_" + slot).sprite; return s == null ? "none" : s.name; }

	// ------------------------------------------------------------------ a run

	[Fact]
	public void Run_StartLineStartsTimerOnce_StopButtonEndsLevelWithRecordMedalUnlock()
	{
		// A record of 999 s makes any run a new best, and unlock_level_6 at 0 lets the test see
		// level 5's end set it to 1.
		Load(5, () => { PlayerPrefs.SetFloat("best_record5", 999f); PlayerPrefs.SetInt("unlock_level_6", 0); });
		LevelDataScript data = Get<LevelDataScript>("LevelData");
		C("wait 1");
		Assert.False(data.TimerStart);
		C("enter StartLine");
		Assert.True(data.TimerStart);
		C("wait 2");
		// This second entry, 2 s later, does not restart the timer, as the recorded 5 s shows.
		C("enter StartLine");
		C("wait 3");
		C("enter ButtonStop");
		C("wait 0.3");
		// The end panel is still hidden 0.3 s after the stop and shown by 0.4 s.
		Assert.False(Obj("PanelEnd").activeSelf);
		C("wait 0.1");
		Assert.True(Obj("PanelEnd").activeSelf);
		// Timed from the first entry: 5 s, not 3.
		Assert.InRange(PlayerPrefs.GetFloat("best_record5", 0f), 5f, 5.1f);
		// 5 s is well within level 5's 45 s gold time, hence medal 3.
		Assert.Equal(3, PanelEndScript.medalRef);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock_level_6", 0));
	}

	[Fact]
	public void EndLevel_MedalFromLevelTimes_BestRecordKeepsLowest()
	{
		// Level 5: gold at or under 45 s, silver at or under 65 s, bronze above.
		Assert.Equal(2, Run(5, 55, () => PlayerPrefs.SetFloat("best_record5", 50f)));
		// The 55 s silver run is slower than the 50 s record, so the record stays.
		Assert.Equal(50f, PlayerPrefs.GetFloat("best_record5", 0f));
		// No arrange is given, so the 50 s record from the run before is still saved. 70 s is over
		// 65 s, which gives bronze, and the record stays at 50.
		Assert.Equal(1, Run(5, 70));
		Assert.Equal(50f, PlayerPrefs.GetFloat("best_record5", 0f));
	}

	// ------------------------------------------------------------------ reward chest

	[Fact]
	public void Chest_GoldMedalRevealsThreeCreditedCards_RecapThenMenu()
	{
		Assert.Equal(3, Run(5, 10));
		GameSettingsScript s = Settings;
		// Totals are taken before the chest opens, so each card's credit shows as a difference.
		int gold = s.MyGold, gems = s.MyDiamond, boosts = s.MyShield + s.MySleep + s.MySpeed, copies = AllCopies();
		// The first tap opens the chest; 1 s later the first card, always gold, is shown and
		// already credited.
		C("tap Chest");
		C("wait 1");
		// First card: gold, 10 to 29 on levels 5 to 8.
		int q1 = Quantity("card_quantity");
		Assert.InRange(q1, 10, 29);
		Assert.Equal(gold + q1, s.MyGold);
		// The next two taps reveal one card each with no wait, and each quantity is read straight
		// after its tap.
		C("tap Chest");
		int q2 = Quantity("card_quantity");
		C("tap Chest");
		int q3 = Quantity("card_quantity");
		Assert.Equal("0", Text("reward_count"));
		// The other two: a gem, a boost or skin copies, each credited.
		Assert.Equal(q2 + q3, (s.MyDiamond - gems) + (s.MyShield + s.MySleep + s.MySpeed - boosts) + (AllCopies() - copies));
		C("tap Chest");
		C("wait 1");
		// A fourth tap, with all cards revealed, moves on to the recap, one slot per card.
		Assert.NotEqual("", Text("recap_title"));
		// The gold slot shows a plus sign and the amount. The other two may start with + or x, so
		// they go through Quantity.
		Assert.Equal("+" + q1, Text("Recap_0_quantity"));
		Assert.Equal(q2, Quantity("Recap_1_quantity"));
		Assert.Equal(q3, Quantity("Recap_2_quantity"));
		// A seagull card taking level 5's progress from 3 to 7 of 6: the slider reads 7/6 and the
		// upgrade shows. A skin card at 9 copies moves to 10/10; its recap slot shows no coin.
		OneRewardScript card = Get<OneRewardScript>("RewardCard");
		// The seagull level and count live on the shared settings, so they are saved here and put
		// back below.
		int level = s.MyLevelSeagull, seagulls = s.MySeagull;
		s.MyLevelSeagull = 5;
		// 2 + 3 + 4 + 5 + 3 = 17, which per the comment above stands at 3 of 6 on level 5. The
		// card's 4 make 7, past the 6 needed, so the upgrade sign shows.
		s.MySeagull = 2 + 3 + 4 + 5 + 3;
		card.ShowElement(OneRewardScript.loot.fly, 4);
		Assert.True(Obj("card_upgrade").activeSelf);
		C("wait 1.5");
		Assert.Equal("7/6", Text("card_slider_text"));
		s.MyLevelSeagull = level;
		s.MySeagull = seagulls;
		foreach (string skin in Enum.GetNames(typeof(OneRewardScript.skinsNormal)))
			PlayerPrefs.SetInt("skin_" + skin, 9);
		// Passing Recap_0 ties the card to that recap slot, which Show then displays.
		card.ShowElement(OneRewardScript.loot.skins_normal, 1, Get<RecapRewardScript>("Recap_0"));
		C("wait 1.5");
		Assert.Equal("10/10", Text("card_slider_text"));
		Get<RecapRewardScript>("Recap_0").Show();
		// A skin card's slot shows its skin part and hides the resource part with its coin.
		Assert.True(Obj("Recap_0_skin").activeSelf);
		Assert.False(Obj("Recap_0_resource").activeSelf);
		C("tap ButtonMenu");
		C("wait 0.2");
		Assert.Equal("menu", EngineHost.SceneName);
	}

	[Fact]
	public void Chest_CardCountFollowsMedal_ReplayReloads_NoChestInChallenge()
	{
		// Bronze: one card, its recap slot centred.
		Assert.Equal(1, Run(5, 70));
		C("tap Chest");
		C("wait 1");
		C("tap Chest");
		C("wait 1");
		Assert.Equal(0f, Obj("Recap_0").transform.localPosition.x);
		Assert.False(Obj("Recap_1_resource").activeSelf || Obj("Recap_1_boost").activeSelf || Obj("Recap_1_skin").activeSelf);
		Assert.NotEqual("", Text("recap_title"));
		// Silver: two cards, the recap slots at -125 and 125.
		Assert.Equal(2, Run(5, 55));
		C("tap Chest");
		C("wait 1");
		C("tap Chest");
		Assert.Equal("0", Text("reward_count"));
		Assert.Equal(-125f, Obj("Recap_0").transform.localPosition.x);
		Assert.Equal(125f, Obj("Recap_1").transform.localPosition.x);
		// Replay reloads level_5 itself, with the end panel hidden again.
		C("tap ButtonReplay");
		C("wait 0.2");
		Assert.Equal("level_5", EngineHost.SceneName);
		Assert.False(Obj("PanelEnd").activeSelf);
		// The challenge flag lives on the shared settings, so finally clears it even when an
		// assert fails.
		try
		{
			Load(5, null, challenge: true);
			int gold = Settings.MyGold;
			C("enter StartLine");
			C("wait 10");
			C("enter ButtonStop");
			C("wait 1");
			Assert.True(Obj("PanelEnd").activeSelf);
			C("tap Chest");
			C("wait 2");
			C("tap Chest");
			// In a challenge the chest gives nothing: both texts stay empty and the gold total is
			// unchanged.
			Assert.Equal("", Text("reward_count"));
			Assert.Equal("", Text("card_quantity"));
			Assert.Equal(gold, Settings.MyGold);
		}
		finally
		{
			Settings.challenge = false;
		}
	}

	// ------------------------------------------------------------------ pickups

	[Fact]
	public void Pickups_CoinMagnetBigCoinBarrelEmeraldOnceNitroRain()
	{
		// 3level0 is the saved flag of this level's emerald. At 0 the emerald is there to take,
		// and taking it sets the flag to 1.
		Load(3, () => PlayerPrefs.SetInt("3level0", 0));
		GameSettingsScript s = Settings;
		int gold = s.MyGold, gems = s.MyDiamond;
		C("enter Coin");
		float z = Obj("Coin").transform.position.z;
		C("wait 0.1");
		// Within 0.1 s the coin has moved toward the player (its z falls), and its gold is not
		// paid yet.
		Assert.True(Obj("Coin").transform.position.z < z);
		Assert.Equal(gold, s.MyGold);
		C("wait 1");
		// A second later the coin has arrived: one gold is paid and counted for the gold mission,
		// and its model is hidden.
		Assert.Equal(gold + 1, s.MyGold);
		Assert.Equal(1, Missions.currGold);
		Assert.False(Obj("Coin_model").activeSelf);
		// The big coin pays 5 at once on entry, making 6 in all for both the wallet and the
		// mission.
		C("enter BigCoin");
		Assert.Equal(gold + 6, s.MyGold);
		Assert.Equal(6, Missions.currGold);
		C("enter Barrel");
		C("wait 0.3");
		// A barrel gives 1 or 5 gold, chosen at random. It counts for the box mission but not for
		// the gold one.
		int barrel = s.MyGold - gold - 6;
		Assert.True(barrel == 1 || barrel == 5, "barrel gave " + barrel);
		Assert.Equal(1, Missions.currBox);
		Assert.Equal(6, Missions.currGold);
		C("enter Emerald");
		C("wait 1.5");
		Assert.Equal(gems + 1, s.MyDiamond);
		// Entering the emerald again after it is taken pays nothing more.
		C("enter Emerald");
		C("wait 1.5");
		Assert.Equal(gems + 1, s.MyDiamond);
		Assert.Equal(1, PlayerPrefs.GetInt("3level0", 0));
		// The nitro rain: its pieces show one by one, can be picked up, and the rain ends after 5 s.
		Assert.False(Obj("NitroReward").activeSelf);
		C("enter NitroRainTrigger");
		// Only the first piece shows when the trigger is entered; by 0.3 s the sixth, index 5,
		// shows as well.
		Assert.True(Obj("NitroGold_0").activeInHierarchy && !Obj("NitroGold_5").activeSelf);
		C("wait 0.3");
		Assert.True(Obj("NitroGold_5").activeInHierarchy);
		int before = s.MyGold;
		C("enter NitroGold_0");
		// The piece's gold arrives within 2 s and is counted for the nitro-gold mission.
		C("wait 2");
		Assert.Equal(before + 1, s.MyGold);
		Assert.Equal(1, Missions.currNitroGold);
		// 0.3 + 2 + 3 = 5.3 s after the trigger, past the 5 s the rain lasts, so the rain is gone.
		C("wait 3");
		Assert.False(Obj("NitroReward").activeSelf);
		// Reloading with the flag left at 1 keeps the emerald hidden.
		Load(3);
		Assert.False(Obj("Emerald").activeSelf);
		// An emerald worth more than 1 is taken on touch: a gem, saved, no gold.
		Load(3, () => PlayerPrefs.SetInt("3level0", 0));
		gold = s.MyGold;
		gems = s.MyDiamond;
		// A value of 2 takes the other path: the gem is paid on touch, with no flight and no gold.
		Get<GoldScript>("Emerald").value = 2;
		C("enter Emerald");
		Assert.Equal(gold, s.MyGold);
		Assert.Equal(gems + 1, s.MyDiamond);
		Assert.Equal(1, PlayerPrefs.GetInt("3level0", 0));
	}

	// ------------------------------------------------------------------ bonuses

	[Fact]
	public void Seagull_HelpPanelFirstTimeOnly_GlideDrainsAndEndsAtUpgradeDuration()
	{
		int saved = 0;
		// The lambda saves the player's seagull level, sets level 3 and clears the help flag so
		// the panel shows; finally puts the level back.
		Load(3, () => { PlayerPrefs.SetInt("FirstTimePlaneur", 0); saved = Settings.MyLevelSeagull; Settings.MyLevelSeagull = 3; });
		try
		{
			C("enter BonusPlaneur");
			Assert.True(Obj("PanelPlaneur").activeSelf);
			Assert.False(Obj("Canvas_controller").activeSelf);
			C("tap PanelPlaneur_ok");
			Assert.True(Obj("Canvas_controller").activeSelf);
			Assert.True(Get<LevelDataScript>("LevelData").glider);
			Assert.True(Obj("canvas_glider").activeSelf);
			// High in the air: a touch glides, a slow fall at the seagull's speed (2.6).
			Obj("Voulpy").transform.position = new Vector3(0f, 20f, 5f);
			C("wait 0.1");
			C("touch");
			// y is read right after the touch; during the next second the player should drop
			// between 2.5 and 2.7.
			float y = PlayerPos.y;
			C("wait 1");
			Assert.InRange(y - PlayerPos.y, 2.5f, 2.7f);
			// With 2.5 s of glide and about 1.1 s used, the slider reads near 1 - 1.1 / 2.5 =
			// 0.56.
			Assert.InRange(Get<Slider>("slider_glider").value, 0.55f, 0.62f);
			// Level 3 seagull: 2.3 + 0.1 + 0.1 = 2.5 s of glide.
			C("wait 1.35");
			// 0.1 + 1 + 1.35 = 2.45 s into the glide it is still on; 0.2 s later, at 2.65 s, it
			// has ended.
			Assert.True(Obj("canvas_glider").activeSelf);
			C("wait 0.2");
			Assert.False(Obj("canvas_glider").activeSelf);
			Assert.False(Get<LevelDataScript>("LevelData").glider);
			// Taken again on a later load: no help panel.
			Load(3);
			C("enter BonusPlaneur");
			Assert.False(Obj("PanelPlaneur").activeSelf);
			Assert.True(Obj("Canvas_controller").activeSelf);
		}
		finally
		{
			Settings.MyLevelSeagull = saved;
		}
	}

	[Fact]
	public void Tnt_ThreeSmashesKillCrabsBreakBarrelsInRadius_MissionCounts_CameraShakes()
	{
		// Clears level 4's slot-1 star and the TNT help flag, so both can be seen to change.
		Load(4, () => { PlayerPrefs.SetInt("level_4_1", 0); PlayerPrefs.SetInt("FirstTimeTnt", 0); });
		C("enter BonusGrounder");
		Assert.True(Obj("PanelTnt").activeSelf);
		C("tap PanelTnt_ok");
		// The slider counts smashes left, starting at 3.
		Assert.Equal(3f, Get<Slider>("slider_tnt").value);
		// First smash far from the crab (z 16) and the barrel (z 14): nothing breaks.
		Obj("Voulpy").transform.position = new Vector3(0f, 0f, 9f);
		Smash();
		Assert.Equal(2f, Get<Slider>("slider_tnt").value);
		Assert.True(Obj("Crabe").activeSelf);
		Assert.NotEqual("BarrilDie", Get<Animator>("Barrel").CurrentState);
		// Second smash between them.
		Obj("Voulpy").transform.position = new Vector3(0f, 0f, 15f);
		Transform camera = Obj("Camera 3D").transform;
		// A smash still in the air: a jump, 0.2 s, then a second touch. The rest of Smash is left
		// out so the camera can be sampled at once.
		C("touch");
		C("untouch");
		C("wait 0.2");
		C("touch");
		float shake = 0f;
		// Fifteen samples 0.02 s apart, 0.3 s in all; the shake is the largest sideways gap
		// between the camera and the player.
		for (int i = 0; i < 15; i++)
		{
			C("wait 0.02");
			shake = Math.Max(shake, Math.Abs(camera.position.x - PlayerPos.x));
		}
		Assert.True(shake > 0.01f, "camera did not shake");
		Assert.False(Obj("Crabe").activeSelf);
		Assert.Equal("BarrilDie", Get<Animator>("Barrel").CurrentState);
		// The crab killed by TNT counts for the TNT mission, lights star 1 and saves level_4_1.
		Assert.Equal(1, Missions.currTNTKill);
		Assert.Equal("stars", StarSprite(1));
		Assert.Equal(1, PlayerPrefs.GetInt("level_4_1", 0));
		// The broken barrel is counted for the box mission only after 0.5 s more.
		C("wait 0.5");
		Assert.Equal(1, Missions.currBox);
		// The third smash uses the last charge, so the TNT canvas hides and the bonus ends.
		Smash();
		Assert.False(Obj("canvas_tnt").activeSelf);
		Assert.False(Get<LevelDataScript>("LevelData").grounder);
	}

	/// <summary>
	/// A jump, 0.2 s in the air, a second touch to smash, then 0.5 s to come down.
	/// </summary>
	static void Smash()
	{
		C("touch");
		C("untouch");
		C("wait 0.2");
		C("touch");
		C("untouch");
		C("wait 0.5");
	}

	[Fact]
	public void Nitro_SprintsWhileHeldUntilItsDurationRunsOut()
	{
		int saved = 0;
		// The nitro is set to level 2 for this test; the player's own level is saved here and put
		// back in finally.
		Load(3, () => { saved = Settings.MyLevelNitro; Settings.MyLevelNitro = 2; });
		try
		{
			C("enter BonusNitro");
			Assert.True(Get<LevelDataScript>("LevelData").nitro);
			// Moving forward for 0.5 s first means the speed is steady when the touch starts the
			// sprint.
			C("move 0 1");
			C("wait 0.5");
			C("touch");
			float z = PlayerPos.z;
			C("wait 1");
			// 6 units/s, 2.5 times faster while held; a level 2 nitro lasts 1.3 + 0.1 s.
			Assert.InRange(PlayerPos.z - z, 14.9f, 15.1f);
			// The sprint began with the touch, so 1 + 0.45 = 1.45 s have passed, beyond the 1.4 s
			// a level 2 nitro lasts.
			C("wait 0.45");
			Assert.False(Get<LevelDataScript>("LevelData").nitro);
			Assert.False(Obj("canvas_nitro").activeSelf);
			z = PlayerPos.z;
			C("wait 1");
			Assert.InRange(PlayerPos.z - z, 5.9f, 6.1f);
			// Releases the joystick so it is not held into the next test.
			C("stop");
		}
		finally
		{
			Settings.MyLevelNitro = saved;
		}
	}

	// ------------------------------------------------------------------ boosts

	[Fact]
	public void Boosts_EachOncePerLife_TakeOneFromStock_RearmedOnNewLife()
	{
		// Two of each boost, so that after one use the remaining stock of 1 can be seen.
		Load(3, () => { Settings.MyShield = 2; Settings.MySleep = 2; Settings.MySpeed = 2; });
		C("tap Button_shield");
		Assert.True(Obj("shield").activeSelf);
		// A second tap on each boost in the same life takes nothing more.
		C("tap Button_shield");
		C("tap Button_sleep");
		C("tap Button_sleep");
		C("tap Button_speed");
		C("tap Button_speed");
		Assert.Equal(1, Settings.MyShield);
		Assert.Equal(1, Settings.MySleep);
		Assert.Equal(1, Settings.MySpeed);
		Assert.Equal("1", Text("value"));
		Assert.EndsWith(LanguageScript.get_string(31), Text("MonsterRemovedText"));
		C("move 0 1");
		float z = PlayerPos.z;
		C("wait 1");
		C("stop");
		// The speed boost turns the 6 units of a plain second into about 9.
		Assert.InRange(PlayerPos.z - z, 8.9f, 9.2f);
		// A new life re-arms them.
		C("enter GroundKill");
		// GroundKill ends the life; 3 s later a new one has begun, and the boosts may be used
		// again.
		C("wait 3");
		Assert.False(PlayerDead);
		C("tap Button_shield");
		C("tap Button_speed");
		// Each of these uses takes the last one from stock.
		Assert.Equal(0, Settings.MyShield);
		Assert.Equal(0, Settings.MySpeed);
	}

	[Fact]
	public void Boosts_OutOfStock_BundlesBoughtWithGems_TooFewGemsOpensGemShop()
	{
		// With no boosts and 25 gems, a tap on any boost opens the shop instead.
		Load(3, () => { Settings.MyShield = 0; Settings.MySleep = 0; Settings.MySpeed = 0; Settings.MyDiamond = 25; });
		C("tap Button_shield");
		Assert.True(Obj("boost_shop").activeSelf);
		Assert.Equal(LanguageScript.get_string(21), Text("boost_shop_title"));
		// Small bundle: 3 boosts for 7 gems (25 to 18), and the shop closes.
		C("tap buy_small");
		Assert.False(Obj("boost_shop").activeSelf);
		Assert.Equal(3, Settings.MyShield);
		Assert.Equal(18, Settings.MyDiamond);
		C("tap Button_sleep");
		// Medium bundle: 9 boosts for 18 gems (18 to 0).
		C("tap buy_medium");
		Assert.Equal(9, Settings.MySleep);
		Assert.Equal(0, Settings.MyDiamond);
		C("tap Button_speed");
		// The biggie with 0 gems buys nothing; the boost shop closes and the gem shop opens
		// instead.
		C("tap buy_biggie");
		Assert.Equal(0, Settings.MySpeed);
		Assert.False(Obj("boost_shop").activeSelf);
		Assert.True(Obj("gems_main").activeSelf);
		Settings.MyDiamond = 40;
		C("tap Button_speed");
		C("tap buy_biggie");
		// With 40 gems the biggie gives 18 boosts for 32 gems, leaving 8, and the button's own
		// count label shows 18.
		Assert.Equal(18, Settings.MySpeed);
		Assert.Equal(8, Settings.MyDiamond);
		Assert.Equal("18", Get<Transform>("Button_speed").Find("value").GetComponent<Text>().text);
	}

	[Fact]
	public void Boosts_FreeInChallenge_StockUntouched()
	{
		try
		{
			Load(3, () => { Settings.MyShield = 0; Settings.MySleep = 0; Settings.MySpeed = 0; }, challenge: true);
			C("tap Button_shield");
			C("tap Button_sleep");
			C("tap Button_speed");
			Assert.True(Obj("shield").activeSelf);
			Assert.False(Obj("boost_shop").activeSelf);
			Assert.Equal(0, Settings.MyShield + Settings.MySleep + Settings.MySpeed);
			// In a challenge the boosts take nothing from stock, and the count label stays empty.
			Assert.Equal("", Text("value"));
		}
		finally
		{
			Settings.challenge = false;
		}
	}

	// ------------------------------------------------------------------ moving

	[Fact]
	public void Moving_JoystickJumpDoubleJumpCameraAndThumbFollow()
	{
		Load(3);
		Transform camera = Obj("Camera 3D").transform;
		float cameraZ = camera.position.z;
		// The joystick base's starting position, used below to see it dragged.
		Vector3 back = Obj("Joystick").transform.position;
		C("move 0 1");
		C("wait 1");
		// The plain walking speed gives about 6 units in a second, and the camera follows.
		Assert.InRange(PlayerPos.z, 5.9f, 6.2f);
		Assert.True(camera.position.z > cameraZ + 4f, "camera did not follow");
		// A thumb far to the right pulls the joystick base after it.
		C("move 1 0");
		C("wait 0.2");
		// The base has moved more than a unit toward the thumb.
		Assert.True(Obj("Joystick").transform.position.x > back.x + 1f);
		C("stop");
		float x = PlayerPos.x;
		C("wait 0.5");
		Assert.Equal(x, PlayerPos.x);
		// Jump, jump again in the air, a third touch does nothing; only ground jumps count.
		C("touch");
		C("untouch");
		// The jump is counted as soon as it leaves the ground.
		Assert.Equal(1, Missions.currJump);
		C("wait 0.35");
		float apex = PlayerPos.y;
		// 0.35 s after the jump the player is near the top, 1.5 to 1.7 units up.
		Assert.InRange(apex, 1.5f, 1.7f);
		C("touch");
		C("untouch");
		C("wait 0.35");
		// The air jump carries it on to between 3.0 and 3.4.
		Assert.InRange(PlayerPos.y, 3.0f, 3.4f);
		C("touch");
		C("untouch");
		C("wait 0.1");
		// The third touch gives no lift: 0.1 s later the player is below 3.3, and since air jumps
		// are not counted the count is still 1.
		Assert.True(PlayerPos.y < 3.3f);
		Assert.Equal(1, Missions.currJump);
		C("wait 1.5");
		// 1.5 s later the player is back on the ground at exactly 0.
		Assert.Equal(0f, PlayerPos.y);
	}

	// ------------------------------------------------------------------ hazards and lives

	[Fact]
	public void Hazards_EachTrapKills_NewLifeResetsPositionBoostsBonusesPlatformEnemies()
	{
		Load(3);
		C("enter TotemFall");
		foreach (string trap in new[] { "HammerTwo_kill", "Hammer", "TrapSpike_spikes", "TotemFall_hit", "Boomerang", "KillZone", "Fire", "Crabe" })
		{
			// The spikes and the falling totem kill only while their collider is on.
			Collider collider = Obj(trap).GetComponent<Collider>();
			// Waits in 0.1 s steps, at most 100 of them (10 s), for the collider to turn on; a
			// trap with no Collider is entered at once.
			for (int i = 0; i < 100 && collider != null && !collider.enabled; i++)
				C("wait 0.1");
			C("enter " + trap);
			Assert.True(PlayerDead, trap + " did not kill");
			// 2.7 s is long enough for a new life, which the next assert checks before the next
			// trap.
			C("wait 2.7");
			Assert.False(PlayerDead);
		}
		Assert.True(Get<ParticleSystem>("fire_particles").isPlaying);
		// What a new life resets.
		C("enter BonusPlaneur");
		// Each of these leaves state a new life must undo: a bonus taken, the platform moved on a
		// stage, the crab asleep, the player moved off the start.
		C("enter StopPlatform");
		C("call Crabe CrabeScript.DisableEnemy");
		C("move 0 1");
		C("wait 0.5");
		C("stop");
		C("enter KillZone");
		// 1.55 s after the fall all of this is already reset: the player back at zero, the glider
		// off with its bonus shown again, and the crab awake.
		C("wait 1.55");
		Assert.Equal(Vector3.zero, PlayerPos);
		Assert.False(Get<LevelDataScript>("LevelData").glider);
		Assert.True(Obj("BonusPlaneur").activeSelf);
		Assert.False(Get<CrabeScript>("Crabe").disabled);
		// 1.55 + 1.4 = 2.95 s after the fall, the player is alive again.
		C("wait 1.4");
		Assert.False(PlayerDead);
		Assert.Equal(StopPlatformScript.state.start, Get<StopPlatformScript>("StopPlatform").currState);
	}

	[Fact]
	public void Hazards_ShieldTakesOneHit_GroundKillThroughShield_StompKillsCrab_AsleepHarmless()
	{
		Load(3, () => { Settings.MyShield = 3; PlayerPrefs.SetInt("level_3_1", 0); });
		C("tap Button_shield");
		C("enter Hammer");
		// The shield takes the hammer's hit and is used up, so the next hazard kills.
		Assert.False(PlayerDead);
		Assert.False(Obj("shield").activeSelf);
		C("enter KillZone");
		Assert.True(PlayerDead);
		C("wait 3");
		C("tap Button_shield");
		C("enter GroundKill");
		// GroundKill kills even with a fresh shield on.
		Assert.True(PlayerDead);
		C("wait 3");
		// The shield a fall went through is not carried into the new life, nor into a new load.
		Assert.False(Obj("shield").activeSelf);
		C("enter KillZone");
		Assert.True(PlayerDead);
		C("wait 3");
		C("tap Button_shield");
		// Three taps, one per life, have used all 3 shields.
		Assert.Equal(0, Settings.MyShield);
		// A fresh load starts with no shield either.
		Load(3);
		C("enter KillZone");
		Assert.True(PlayerDead);
		C("wait 3");
		// Asleep enemies do no harm.
		C("call Crabe CrabeScript.DisableEnemy");
		// Both enemies are put to sleep by calling DisableEnemy on each.
		C("call KillZone TriggerKillScript.DisableEnemy");
		C("enter Crabe");
		C("enter KillZone");
		Assert.False(PlayerDead);
		// Landing on the crab kills it, asleep too (the monster mission of level 3).
		C("touch");
		C("wait 0.2");
		// The touch jumps, and 0.2 s later the crab is met from above: it dies and the player
		// lives.
		C("enter Crabe");
		Assert.False(PlayerDead);
		Assert.False(Obj("Crabe").activeSelf);
		// Counted as a monster kill and saved as level 3's slot-1 star.
		Assert.Equal(1, Missions.currMonster);
		Assert.Equal(1, PlayerPrefs.GetInt("level_3_1", 0));
	}

	// ------------------------------------------------------------------ missions

	[Fact]
	public void Missions_FromMissionsData_StarLitSavedAndShownOnReload()
	{
		Load(2, () => { for (int i = 0; i < 3; i++) PlayerPrefs.SetInt("level_2_" + i, 0); });
		MissionsLevelScript m = Missions;
		// Level 2's missions are gold, box and no monster, with jump and zone off, and a goal of
		// one box.
		Assert.True(m.missionGold && m.missionBox && m.missionNoMonster && !m.missionJump && !m.missionZone);
		Assert.Equal(1, m.nbrBoxGoal);
		Assert.Equal("none", StarSprite(1));
		// The level's coins meet the gold goal.
		C("enter Coin");
		C("wait 1");
		C("enter BigCoin");
		// The 1 from the coin and the 5 from the big coin light star 0.
		Assert.Equal("stars", StarSprite(0));
		C("enter Barrel");
		C("wait 0.5");
		// One barrel meets the goal of one box: star 1 lights, the completed animation plays, and
		// the star is saved.
		Assert.Equal("stars", StarSprite(1));
		Assert.Equal("missionsCompleted", Get<Animator>("Missions_completed").CurrentState);
		Assert.Equal(1, PlayerPrefs.GetInt("level_2_1", 0));
		// After a reload the saved star shows again. Star 2, judged only at the end, is still off.
		Load(2);
		C("wait 0.1");
		Assert.Equal("stars", StarSprite(1));
		Assert.Equal("none", StarSprite(2));
		// Level 3's glider circle meets the plane mission (slot 2).
		Load(3, () => PlayerPrefs.SetInt("level_3_2", 0));
		C("enter Circle");
		// The glider circle meets level 3's plane mission as soon as it is entered.
		Assert.Equal(1, PlayerPrefs.GetInt("level_3_2", 0));
	}

	[Fact]
	public void Missions_NoMonsterAndJumpLimitJudgedAtEnd_NoneInChallenge()
	{
		// Level 2, slot 2: no monster killed.
		Load(2, () => PlayerPrefs.SetInt("level_2_2", 0));
		// The touch jumps; 0.2 s later the crab is met from above and killed.
		C("touch");
		C("wait 0.2");
		C("enter Crabe");
		Assert.Equal(1, Missions.currMonster);
		// Entering the start line and then the stop button at once ends the level, which is when
		// the no-monster mission is judged.
		C("enter StartLine");
		C("enter ButtonStop");
		C("wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("level_2_2", 0));
		// A crab killed by the fire is a kill too.
		Load(2);
		C("enter Fire Crabe");
		C("enter StartLine");
		C("enter ButtonStop");
		C("wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("level_2_2", 0));
		Load(2);
		C("enter StartLine");
		// The mission is not met at the start, only when the level ends without a kill.
		Assert.Equal(0, PlayerPrefs.GetInt("level_2_2", 0));
		C("enter ButtonStop");
		C("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("level_2_2", 0));
		// Level 1, slot 1: at most 20 jumps.
		Load(1, () => PlayerPrefs.SetInt("level_1_1", 0));
		// 21 jumps, 0.8 s apart so that each starts from the ground and counts; that is one over
		// the limit of 20.
		for (int i = 0; i < 21; i++)
		{
			C("touch");
			C("untouch");
			C("wait 0.8");
		}
		Assert.Equal(21, Missions.currJump);
		C("enter StartLine");
		C("enter ButtonStop");
		C("wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("level_1_1", 0));
		Load(1);
		C("touch");
		C("enter StartLine");
		C("enter ButtonStop");
		C("wait 0.5");
		// A single jump stays within the limit, so the star is saved.
		Assert.Equal(1, PlayerPrefs.GetInt("level_1_1", 0));
		// A challenge run earns no star.
		try
		{
			Load(2, () => PlayerPrefs.SetInt("level_2_1", 0), challenge: true);
			C("enter Barrel");
			C("wait 0.5");
			// The barrel still counts in a challenge, but no star lights and nothing is saved.
			Assert.Equal(1, Missions.currBox);
			Assert.Equal("none", StarSprite(1));
			Assert.Equal(0, PlayerPrefs.GetInt("level_2_1", 0));
		}
		finally
		{
			Settings.challenge = false;
		}
	}

	// ------------------------------------------------------------------ secret areas

	[Fact]
	public void SecretAreas_EachCountsOnce_TextOneThenTwoOfTwo_CountKept()
	{
		// Clears level 6's secret count, both area flags and the star of the secret mission.
		Load(6, () => { foreach (string k in new[] { "SecretLevel6", "SecretLevel6_0", "SecretLevel6_1", "level_6_2" }) PlayerPrefs.SetInt(k, 0); });
		C("enter SecretArea_1");
		Assert.True(Obj("secret_text").activeSelf);
		Assert.EndsWith(" 1/2", Text("secret_text"));
		// Entering the same area again leaves the count at 1.
		C("enter SecretArea_1");
		Assert.EndsWith(" 1/2", Text("secret_text"));
		Assert.Equal(1, PlayerPrefs.GetInt("SecretLevel6", 0));
		C("enter SecretArea_2");
		Assert.EndsWith(" 2/2", Text("secret_text"));
		Assert.Equal(2, PlayerPrefs.GetInt("SecretLevel6", 0));
		// Both found: the secret mission (level 6, slot 2) is met.
		Assert.Equal(1, PlayerPrefs.GetInt("level_6_2", 0));
		// The text hides again about 3 s after it showed.
		C("wait 3.1");
		Assert.False(Obj("secret_text").activeSelf);
		Load(6);
		C("enter SecretArea_1");
		// After a reload both areas stay found: entering again shows 2/2 and the count stays at 2.
		Assert.EndsWith(" 2/2", Text("secret_text"));
		Assert.Equal(2, PlayerPrefs.GetInt("SecretLevel6", 0));
		// Level 1's first area has its own flag, apart from level 10's count.
		Load(1, () => { foreach (string k in new[] { "SecretLevel1", "SecretLevel1_0", "SecretLevel10" }) PlayerPrefs.SetInt(k, 0); });
		C("enter SecretArea_1");
		// Level 1's count rises to 1, and level 10's key is left untouched.
		Assert.Equal(1, PlayerPrefs.GetInt("SecretLevel1", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("SecretLevel10", 0));
	}

	// ------------------------------------------------------------------ mechanisms

	[Fact]
	public void Teleport_MovesPlayerAndCamera_SwapsLight_LightBackRestores()
	{
		Load(3);
		C("enter Teleport");
		// The player lands at z 70, and the camera at (0, 9, 59), 9 units above and 11 behind.
		Assert.Equal(new Vector3(0f, 0f, 70f), PlayerPos);
		Assert.Equal(new Vector3(0f, 9f, 59f), Obj("Camera 3D").transform.position);
		Assert.False(Obj("light_normal").activeSelf);
		Assert.True(Obj("light_dark").activeSelf && Obj("dark_particles").activeSelf);
		Assert.True(Get<ParticleSystem>("teleport_particles").isPlaying);
		C("enter LightBack");
		Assert.True(Obj("light_normal").activeSelf);
		Assert.False(Obj("light_dark").activeSelf || Obj("dark_particles").activeSelf);
	}

	[Fact]
	public void StopPlatform_StepsThroughStages_ResetsOnNewLife()
	{
		Load(3);
		StopPlatformScript platform = Get<StopPlatformScript>("StopPlatform");
		Animator anim = Get<Animator>("StopPlatform_model");
		string[] clips = { "firstBase7", "secondBase7", "thirdBase7", "lastBase7" };
		for (int i = 0; i < 4; i++)
		{
			C("enter StopPlatform");
			// Entry number i moves the platform to the state numbered i + 1 and plays that stage's
			// clip on its animator.
			Assert.Equal((StopPlatformScript.state)(i + 1), platform.currState);
			Assert.Equal(clips[i], anim.CurrentState);
			Assert.True(anim.enabled);
			// Not ready again until pushed.
			C("enter StopPlatform");
			Assert.Equal((StopPlatformScript.state)(i + 1), platform.currState);
			// The push trigger readies the platform for its next entry.
			C("enter StopPlatform_push");
		}
		C("enter KillZone");
		// After a death and 2.6 s, the platform is back at start, its animator stopped on
		// startBase7.
		C("wait 2.6");
		Assert.Equal(StopPlatformScript.state.start, platform.currState);
		Assert.Equal("startBase7", anim.CurrentState);
		Assert.False(anim.enabled);
	}

	[Fact]
	public void Mechanisms_EventAfterItsActions_OthersPlayWhenEnteredOrTimed()
	{
		Load(3);
		Assert.False(Get<Animator>("LateAnimator").enabled);
		Assert.False(Get<Animator>("DelayAnimator").enabled);
		C("enter EventSwitch_1");
		C("enter EventSwitch_2");
		C("wait 1.2");
		// Two of the three switches are not enough, even 1.2 s later.
		Assert.False(Obj("EventReward").activeSelf);
		C("enter EventSwitch_3");
		C("wait 0.8");
		// After the third switch the reward is still hidden at 0.8 s and shown by 1.1 s.
		Assert.False(Obj("EventReward").activeSelf);
		C("wait 0.3");
		Assert.True(Obj("EventReward").activeSelf);
		Assert.Equal("OpenPortal", Get<Animator>("EventPortal").CurrentState);
		// Timed: the delayed animators and object (1, 1.5 and 2 s after the start).
		Assert.True(Get<Animator>("LateAnimator").enabled);
		// By now 1.2 + 0.8 + 0.3 = 2.3 s have passed, beyond the 2 s of the last timed item.
		Assert.True(Get<Animator>("DelayAnimator").enabled);
		Assert.True(Obj("LateActivated").activeSelf);
		Assert.Equal("bladeBoatRotate", Get<Animator>("BladeBoat").CurrentState);
		// Entered.
		C("enter BossDoor");
		Assert.Equal("BossDoorOpen", Get<Animator>("BossDoor").CurrentState);
		C("enter ShakeDecor");
		C("enter ShakeDecorStrong");
		Assert.Equal("ShakeElement", Get<Animator>("ShakeDecor").CurrentState);
		Assert.Equal("StrongShake", Get<Animator>("ShakeDecorStrong").CurrentState);
		C("enter ExtractTrigger");
		// The extract trigger moves the mesh under ExtractTarget, and the projectile, once
		// entered, hangs under the player.
		Assert.Equal("ExtractTarget", Obj("extract_mesh_1").transform.parent.name);
		C("enter Projectile");
		Assert.Equal("Voulpy", Obj("Projectile").transform.parent.name);
	}

	// ------------------------------------------------------------------ tutorial

	[Fact]
	public void Tutorial_ComicAndSkip_ThenStepsJoystickJumpWellDone()
	{
		// Only tutoFinish is cleared, so the comic shows and the boost buttons stay hidden.
		Load(1, () => PlayerPrefs.SetInt("tutoFinish", 0));
		Assert.True(Obj("BD").activeSelf);
		Assert.False(Obj("boost_buttons").activeSelf);
		C("tap BD");
		Assert.True(Obj("BD_skip").activeSelf);
		C("tap BD_skip");
		Assert.False(Obj("BD").activeSelf);
		// 3.1 s after the skip, the first step, the joystick, shows with language string 100.
		C("wait 3.1");
		PanelTutoScript tuto = Get<PanelTutoScript>("PanelTuto");
		Assert.Equal(PanelTutoScript.steps.joystick, tuto.currSteps);
		Assert.Equal(LanguageScript.get_string(100), Text("tuto_text"));
		Assert.True(Obj("tuto_joystick").activeSelf);
		C("move 0 1");
		C("stop");
		C("wait 3.1");
		// A move and 3.1 s bring the jump step, with string 101.
		Assert.Equal(PanelTutoScript.steps.jump, tuto.currSteps);
		Assert.Equal(LanguageScript.get_string(101), Text("tuto_text"));
		Assert.True(Obj("tuto_jump").activeSelf);
		C("touch");
		C("untouch");
		C("wait 3.1");
		// A jump and 3.1 s bring the well-done step, with string 107; 6.3 s more end the tutorial.
		Assert.Equal(PanelTutoScript.steps.well, tuto.currSteps);
		Assert.Equal(LanguageScript.get_string(107), Text("tuto_text"));
		C("wait 6.3");
		Assert.Equal(PanelTutoScript.steps.done, tuto.currSteps);
	}

	[Fact]
	public void Tutorial_EndsWithLevel1_FirstSkinCardTenCopies_BoostTutorialOfLevel2Once()
	{
		// Both tutorial flags are cleared, so the first-tutorial chest is used as well.
		Load(1, () => { PlayerPrefs.SetInt("tutoFinish", 0); PlayerPrefs.SetInt("firstTuto", 0); });
		C("tap BD_skip");
		C("enter StartLine");
		C("wait 5");
		C("enter ButtonStop");
		C("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("tutoFinish", 0));
		// Finishing level 1 marks the tutorial done and puts the end panel in its tutorial mode.
		Assert.True(Get<PanelEndScript>("PanelEnd").tuto);
		C("tap Chest");
		C("wait 1");
		int copies = AllCopies();
		C("tap Chest");
		// That chest's first card is 10 copies of a normal skin, credited at once, and its icon is
		// named after the skin.
		Assert.Equal(10, Quantity("card_quantity"));
		Assert.Equal(copies + 10, AllCopies());
		Assert.True(Enum.IsDefined(typeof(OneRewardScript.skinsNormal), Get<Image>("card_icon").sprite.name));
		// firstTuto moves to 2 once that card is given.
		Assert.Equal(2, PlayerPrefs.GetInt("firstTuto", 0));
		// Level 1 again: no tutorial.
		Load(1, () => PlayerPrefs.SetInt("tutoFinish", 1));
		// With tutoFinish at 1, neither the tutorial panel nor the comic shows, and the boost
		// buttons do.
		Assert.False(Obj("PanelTuto").activeSelf || Obj("BD").activeSelf);
		Assert.True(Obj("boost_buttons").activeSelf);
		// Level 2: the boost tutorial until closed.
		Load(2, () => PlayerPrefs.SetInt("tutolevel2", 0));
		C("wait 0.1");
		Assert.True(Obj("tuto_boost_main").activeSelf);
		C("tap tuto_boost_close");
		Assert.False(Obj("tuto_boost_main").activeSelf);
		// Closing the boost tutorial saves tutolevel2 as 1.
		int seen = PlayerPrefs.GetInt("tutolevel2", 0);
		Assert.Equal(1, seen);
		// The saved value is set again before the reload, and with it the boost tutorial stays
		// hidden.
		Load(2, () => PlayerPrefs.SetInt("tutolevel2", seen));
		C("wait 0.1");
		Assert.False(Obj("tuto_boost_main").activeSelf);
	}
}
