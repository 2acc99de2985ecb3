/*
 * Runs the end-of-level reward chest: the first PopUpRewards call opens a chest chosen by
 * PanelEndScript.medalRef, each later call reveals the next card until the count is spent, and
 * then a recap of every card is shown. Cards come in the order gold, second card, last card, with
 * pos indexing both the draw step and the recapReward slot that records it. Each drawn value goes
 * to rewardScript for the reveal and to a RecapRewardScript for the recap. Challenge mode skips
 * all of this, and the menu and replay buttons save prefs and load a scene, accepting only the
 * first press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RewardChestScript : MonoBehaviour
{
	/// <summary>
	/// Expects recapReward to hold at least three slots and GameObjects named LevelData,
	/// GameSettings and SoundsManager in the scene.
	/// </summary>
	private void Awake()
	{
		this.levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
		this.recapPos = new RectTransform[3];
		this.recapPos[0] = this.recapReward[0].GetComponent<RectTransform>();
		this.recapPos[1] = this.recapReward[1].GetComponent<RectTransform>();
		this.recapPos[2] = this.recapReward[2].GetComponent<RectTransform>();
		this.settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		this.soundsManager = GameObject.Find("SoundsManager").GetComponent<SoundsScript>();
		this.panelEnd = base.GetComponent<PanelEndScript>();
	}

	private void Start()
	{
		if (this.settings.challenge)
		{
			// In challenge mode the reward flow is never started; the panel just cross-fades to
			// its challenge state after half a second.
			base.Invoke("LateChallenge", 0.5f);
		}
	}

	private void LateChallenge()
	{
		this.animPanelEnd.CrossFade("PanelEndChallenge", 0.3f);
	}

	/// <summary>
	/// Entry point for each tap: the first call opens the chest through LateAnim, and every later
	/// one draws the next card via NextReward.
	/// </summary>
	public void PopUpRewards()
	{
		if (this.settings.challenge)
		{
			return;
		}
		if (!this.onlyOnce)
		{
			base.StartCoroutine("LateAnim");
			return;
		}
		this.NextReward();
	}

	/// <summary>
	/// Shows the prepared recap slots one after another, 0.3 seconds apart, using the card count
	/// saved before nbrReward was consumed; any count other than 2 or 3 shows slot 0 only.
	/// </summary>
	private IEnumerator LateRecap()
	{
		if (this.savNbrReward == 3)
		{
			this.recapReward[0].Show();
			yield return new WaitForSeconds(0.3f);
			this.recapReward[1].Show();
			yield return new WaitForSeconds(0.3f);
			this.recapReward[2].Show();
		}
		else if (this.savNbrReward == 2)
		{
			this.recapReward[0].Show();
			yield return new WaitForSeconds(0.3f);
			this.recapReward[1].Show();
		}
		else
		{
			this.recapReward[0].Show();
		}
	}

	private void AllowEnd()
	{
		this.canCallEnd = true;
	}

	/// <summary>
	/// Saves both pref stores before leaving the scene. Value -1 reloads the current level by its
	/// level_ name, and any other value is used as a build index, e.g. 0 from MenuButton.
	/// </summary>
	private IEnumerator ShowLevel(int value)
	{
		ObscuredPrefs.Save();
		PlayerPrefs.Save();
		// The loading panel gets 0.1 seconds to appear before the scene load starts.
		this.loadingPanel.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		if (value == -1)
		{
			SceneManager.LoadScene("level_" + LevelDataScript.idlevel);
		}
		else
		{
			SceneManager.LoadScene(value);
		}
	}

	public void MenuButton()
	{
		// MenuButton and RepeatLevel share buttonMenuOnce, so after either one is pressed both are
		// ignored.
		if (this.buttonMenuOnce)
		{
			return;
		}
		if (!this.buttonMenuOnce)
		{
			base.StartCoroutine("ShowLevel", 0);
		}
		this.buttonMenuOnce = true;
		this.buttonReplayOnce = true;
	}

	public void RepeatLevel()
	{
		if (this.buttonMenuOnce)
		{
			return;
		}
		if (!this.buttonMenuOnce)
		{
			base.StartCoroutine("ShowLevel", -1);
		}
		this.buttonMenuOnce = true;
		this.buttonReplayOnce = true;
	}

	/// <summary>
	/// Each call consumes one card, with nbrReward counting the cards still to reveal. For a
	/// two-medal chest it goes from 2 to 1 (gold), then from 1 to 0 (second card); the call that
	/// finds 0 shows the recap and drops the count to -1, after which calls do nothing.
	/// </summary>
	private void NextReward()
	{
		if (this.nbrReward <= -1)
		{
			return;
		}
		this.soundsManager.PLayButton(9);
		if (this.nbrReward == 0)
		{
			// Recap phase: sets the recap heading from localized string 49, hides the card display
			// and allows the end to be called after one second.
			this.recatText.text = (LanguageScript.get_string(49) + " :").ToUpper();
			this.nbrReward--;
			base.StartCoroutine("LateRecap");
			this.animPanelEnd.Play("LastAnimPanelEnd", 0, 0f);
			this.rewardScript.HideReward();
			base.Invoke("AllowEnd", 1f);
			if (!this.panelEnd.tuto)
			{
				base.Invoke("LateAds", 1.5f);
			}
		}
		else
		{
			if (this.canJumpChest)
			{
				this.animPanelEnd.Play("chestJumpReward", 0, 0f);
			}
			UnityEngine.Random.Range(0, 9);
			this.nbrReward--;
			// The counter shows the cards left after this one.
			this.nbrRewardText.text = this.nbrReward + string.Empty;
			this.soundsManager.PLayButton(7);
			// pos selects the card kind and is incremented only after the draw, so RandomGold and
			// AddLoot use the current pos as the recap slot index.
			if (this.pos == 0)
			{
				this.RandomGold();
			}
			else if (this.pos == 1)
			{
				this.SecondCard();
			}
			else if (this.pos == 2)
			{
				this.LastCard();
			}
			this.pos++;
		}
	}

	private void LateAds()
	{
	}

	private void RandomGold()
	{
		// Range upper bounds are exclusive: level 4 or lower gives 5 to 24 gold, up to 8 gives 10
		// to 29, up to 12 gives 15 to 34, up to 16 gives 20 to 39, and higher levels keep the
		// first draw of 10 to 49.
		int gold = UnityEngine.Random.Range(10, 50);
		if (this.levelData.level <= 4)
		{
			gold = UnityEngine.Random.Range(5, 25);
		}
		else if (this.levelData.level <= 8)
		{
			gold = UnityEngine.Random.Range(10, 30);
		}
		else if (this.levelData.level <= 12)
		{
			gold = UnityEngine.Random.Range(15, 35);
		}
		else if (this.levelData.level <= 16)
		{
			gold = UnityEngine.Random.Range(20, 40);
		}
		this.rewardScript.ShowElement(OneRewardScript.loot.gold, gold);
		this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.gold, gold);
		this.soundsManager.PLayButton(13);
	}

	/// <summary>
	/// Quantity for fly, tnt and nitro; with exclusive upper bounds, level 4 or lower always gives
	/// 1, up to 8 gives 2 to 11, up to 12 gives 11 to 36, and higher levels give 36 to 50.
	/// </summary>
	private int ValueBonusWorld()
	{
		if (this.levelData.level <= 4)
		{
			return UnityEngine.Random.Range(1, 2);
		}
		if (this.levelData.level <= 8)
		{
			return UnityEngine.Random.Range(2, 12);
		}
		if (this.levelData.level <= 12)
		{
			return UnityEngine.Random.Range(11, 37);
		}
		return UnityEngine.Random.Range(36, 51);
	}

	/// <summary>
	/// Shifts the 900 threshold that SecondCard and LastCard use to split skins from boosts: early
	/// levels widen the skin band and later ones narrow it.
	/// </summary>
	private int BonusLootWorld()
	{
		if (this.levelData.level <= 4)
		{
			return 50;
		}
		if (this.levelData.level <= 8)
		{
			return 0;
		}
		if (this.levelData.level <= 12)
		{
			return -50;
		}
		return -100;
	}

	private void SecondCard()
	{
		// roll runs from 0 to 999: under 100 is an emerald, under the shifted threshold is a skin,
		// and the rest is a boost. At level 10 the threshold is 850, which gives 10% emerald, 75%
		// skin and 15% boost.
		int roll = UnityEngine.Random.Range(0, 1000);
		// With firstTuto set to 1, the roll is forced to 200 and skinRoll to 30, which always gives
		// a normal skin.
		if (PlayerPrefs.GetInt("firstTuto", 0) == 1)
		{
			roll = 200;
		}
		if (roll < 100)
		{
			this.secondLoot = RewardChestScript.loot.emerald;
			this.soundsManager.PLayButton(10);
		}
		else if (roll < 900 + this.BonusLootWorld())
		{
			int skinRoll = UnityEngine.Random.Range(0, 100);
			skinRoll = 60;
			if (PlayerPrefs.GetInt("firstTuto", 0) == 1)
			{
				skinRoll = 30;
			}
			if (skinRoll < 50)
			{
				this.secondLoot = RewardChestScript.loot.skin_normal;
				this.soundsManager.PLayButton(7);
			}
			else if (skinRoll < 80)
			{
				this.secondLoot = RewardChestScript.loot.skin_rare;
				this.soundsManager.PLayButton(8);
			}
			else
			{
				this.secondLoot = RewardChestScript.loot.skin_epic;
				this.soundsManager.PLayButton(8);
			}
		}
		else
		{
			// Range(0, 3) yields 0, 1 or 2, so each boost is equally likely.
			int boostRoll = UnityEngine.Random.Range(0, 3);
			if (boostRoll == 0)
			{
				this.secondLoot = RewardChestScript.loot.shield;
			}
			else if (boostRoll == 1)
			{
				this.secondLoot = RewardChestScript.loot.sleep;
			}
			else
			{
				this.secondLoot = RewardChestScript.loot.speed;
			}
			this.soundsManager.PLayButton(8);
		}
		// secondLoot is kept so that LastCard can avoid repeating it.
		this.AddLoot(this.secondLoot);
	}

	private void LastCard()
	{
		// Uses the same threshold as SecondCard but has no emerald band: a roll below 900 plus the
		// level bonus is a skin (50% normal, 35% rare, 15% epic) and the rest is a boost. The
		// initial fly value is always replaced by one of the branches.
		int roll = UnityEngine.Random.Range(0, 1000);
		RewardChestScript.loot loot = RewardChestScript.loot.fly;
		if (roll < 900 + this.BonusLootWorld())
		{
			int skinRoll = UnityEngine.Random.Range(0, 100);
			if (skinRoll < 50)
			{
				loot = RewardChestScript.loot.skin_normal;
				this.soundsManager.PLayButton(7);
			}
			else if (skinRoll < 85)
			{
				loot = RewardChestScript.loot.skin_rare;
				this.soundsManager.PLayButton(8);
			}
			else
			{
				loot = RewardChestScript.loot.skin_epic;
				this.soundsManager.PLayButton(8);
			}
		}
		else
		{
			int boostRoll = UnityEngine.Random.Range(0, 3);
			if (boostRoll == 0)
			{
				loot = RewardChestScript.loot.shield;
			}
			else if (boostRoll == 1)
			{
				loot = RewardChestScript.loot.sleep;
			}
			else
			{
				loot = RewardChestScript.loot.speed;
			}
			this.soundsManager.PLayButton(8);
		}
		// Redraws by recursion until the result differs from secondLoot. If the second card was an
		// emerald no retry can occur, since this draw never yields one. Sounds from rejected draws
		// still play.
		if (loot != this.secondLoot)
		{
			this.AddLoot(loot);
			return;
		}
		this.LastCard();
	}

	/// <summary>
	/// Picks a quantity for the loot, passes it to rewardScript for the reveal and records it in
	/// recapReward[pos] for the recap.
	/// </summary>
	private void AddLoot(RewardChestScript.loot newLoot)
	{
		int quantity = 0;
		if (newLoot == RewardChestScript.loot.skin_normal)
		{
			// Skin quantities are 1 to 4 for normal, 1 to 3 for rare and 1 to 2 for epic. Here the
			// recap slot itself is handed to rewardScript rather than prepared in this method.
			quantity = UnityEngine.Random.Range(1, 5);
			this.rewardScript.ShowElement(OneRewardScript.loot.skins_normal, quantity, this.recapReward[this.pos]);
			return;
		}
		if (newLoot == RewardChestScript.loot.skin_rare)
		{
			quantity = UnityEngine.Random.Range(1, 4);
			this.rewardScript.ShowElement(OneRewardScript.loot.skins_rare, quantity, this.recapReward[this.pos]);
			return;
		}
		if (newLoot == RewardChestScript.loot.skin_epic)
		{
			quantity = UnityEngine.Random.Range(1, 3);
			this.rewardScript.ShowElement(OneRewardScript.loot.skins_epic, quantity, this.recapReward[this.pos]);
			return;
		}
		if (newLoot == RewardChestScript.loot.emerald)
		{
			// Range(1, 2) always returns 1, as it does for life, shield, sleep and speed.
			quantity = UnityEngine.Random.Range(1, 2);
			this.rewardScript.ShowElement(OneRewardScript.loot.emerald, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.emerald, quantity);
			return;
		}
		if (newLoot == RewardChestScript.loot.life)
		{
			quantity = UnityEngine.Random.Range(1, 2);
			this.rewardScript.ShowElement(OneRewardScript.loot.life, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.life, quantity);
			return;
		}
		if (newLoot == RewardChestScript.loot.fly)
		{
			quantity = this.ValueBonusWorld();
			this.rewardScript.ShowElement(OneRewardScript.loot.fly, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.fly, quantity);
			return;
		}
		if (newLoot == RewardChestScript.loot.tnt)
		{
			quantity = this.ValueBonusWorld();
			this.rewardScript.ShowElement(OneRewardScript.loot.tnt, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.tnt, quantity);
			return;
		}
		if (newLoot == RewardChestScript.loot.nitro)
		{
			quantity = this.ValueBonusWorld();
			this.rewardScript.ShowElement(OneRewardScript.loot.nitro, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.nitro, quantity);
			return;
		}
		if (newLoot == RewardChestScript.loot.shield)
		{
			quantity = UnityEngine.Random.Range(1, 2);
			this.rewardScript.ShowElement(OneRewardScript.loot.shield, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.shield, quantity);
			return;
		}
		if (newLoot == RewardChestScript.loot.sleep)
		{
			quantity = UnityEngine.Random.Range(1, 2);
			this.rewardScript.ShowElement(OneRewardScript.loot.sleep, quantity);
			this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.sleep, quantity);
			return;
		}
		// Any loot not matched above, including speed, ends up here.
		quantity = UnityEngine.Random.Range(1, 2);
		this.rewardScript.ShowElement(OneRewardScript.loot.speed, quantity);
		this.recapReward[this.pos].PreparElement(RecapRewardScript.loot.speed, quantity);
	}

	/// <summary>
	/// Opens the chest. It sets onlyOnce at once so later taps go to NextReward, sets the card
	/// count from medalRef (3 gives 3 cards, 2 gives 2, any other value 1) and moves the recap
	/// slots to fit that count. After 0.7 seconds it swaps in the matching open-chest sprite and
	/// reveals the first card; canJumpChest turns on 0.3 seconds later, so only later cards play
	/// the chest jump.
	/// </summary>
	private IEnumerator LateAnim()
	{
		this.onlyOnce = true;
		this.animPanelEnd.Play("moveToOpenChest");
		this.soundsManager.PLayButton(6);
		if (PanelEndScript.medalRef == 3)
		{
			this.nbrReward = 3;
		}
		else if (PanelEndScript.medalRef == 2)
		{
			this.recapPos[0].localPosition = new Vector3(-125f, -149f, 32f);
			this.recapPos[1].localPosition = new Vector3(125f, -149f, 32f);
			this.nbrReward = 2;
		}
		else
		{
			this.recapPos[0].localPosition = new Vector3(0f, -149f, 32f);
			this.nbrReward = 1;
		}
		// Kept for LateRecap, since NextReward counts nbrReward down to -1.
		this.savNbrReward = this.nbrReward;
		yield return new WaitForSeconds(0.7f);
		if (PanelEndScript.medalRef == 3)
		{
			this.chestImg.sprite = Resources.Load<Sprite>("gold_open");
		}
		else if (PanelEndScript.medalRef == 2)
		{
			this.chestImg.sprite = Resources.Load<Sprite>("iron_open");
		}
		else
		{
			this.chestImg.sprite = Resources.Load<Sprite>("wood_open");
		}
		this.NextReward();
		yield return new WaitForSeconds(0.3f);
		this.canJumpChest = true;
	}

	private int GoldQuantity()
	{
		return UnityEngine.Random.Range(10, 51);
	}

	private int BonusQuantity()
	{
		return UnityEngine.Random.Range(1, 3);
	}

	public Animator animPanelEnd;

	public OneRewardScript rewardScript;

	public Image chestImg;

	public GameObject buttonMenu;

	public Text nbrRewardText;

	public RecapRewardScript[] recapReward;

	public Text recatText;

	public GameObject loadingPanel;

	public PanelPauseScript panelPause;

	/// <summary>
	/// Cards still to reveal; LateAnim sets this from the medal.
	/// </summary>
	private int nbrReward = 1;

	private LevelDataScript levelData;

	private bool onlyOnce;

	private bool canJumpChest;

	/// <summary>
	/// Index of the next card, from 0 to 2, also used as the recapReward slot.
	/// </summary>
	private int pos;

	private int savNbrReward;

	private bool canCallEnd;

	private bool buttonMenuOnce;

	private bool buttonReplayOnce;

	private RewardChestScript.loot secondLoot;

	private RectTransform[] recapPos;

	private GameSettingsScript settings;

	private SoundsScript soundsManager;

	private PanelEndScript panelEnd;

	public enum loot
	{
		gold,
		emerald,
		life,
		fly,
		tnt,
		nitro,
		shield,
		sleep,
		speed,
		skin_normal,
		skin_rare,
		skin_epic
	}
}
