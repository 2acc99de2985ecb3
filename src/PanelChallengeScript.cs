/*
 * Runs a daily challenge screen: the day of the month picks the level to play, the weekday picks
 * the reward kind, and three reward tiers are granted as the stored lastChallenge value reaches 0,
 * 1 and 2. Refresh rebuilds the screen from PlayerPrefs. It clears the tier flags when the day
 * changes, marks tiers already claimed, and grants any newly reached tier through the Reward
 * coroutine. LaunchChallenge switches the game settings to challenge mode and loads the chosen
 * level's scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; // <--- indispensable pour manipuler les Text
using UnityEngine.SceneManagement; // <-- indisponsable pour changer scenes

public class PanelChallengeScript : MonoBehaviour {

	public Text								levelText;
	public Text								raking_name;
	public Text								ranking_time;
	public Text[]							valueRewards;
	public Image[]							spriteRewards;
	public GameObject						loading;
	public Slider							slider;
	public Image[]							imageLevel;
	public GameObject[]						allValid;
	public GameObject[]						allGoRewards;
	public Animator[]						allAnim;
	public Text[]							rankingPos;
	public Text[]							rankingName;
	public Text[]							rankingScore;
	/// <summary>
	/// Indexed by tier 0 to 2 and used on Mondays; boostRewards uses the same indexing on every
	/// other day.
	/// </summary>
	public int[]							goldRewards;
	public int[]							boostRewards;
	public GameObject						notifChallenge;
	private int								currLevel;
	private GameSettingsScript				settings;



	void Awake () {
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		// Level 1 until Refresh runs DefineLevel.
		currLevel = 1;
	}



	void Start () {
	}


	
	/* 				FUNCTIONS
	 _______________________________ */


	public void Refresh () {
		notifChallenge.SetActive(false);
		// The saved notification flag is cleared along with the object, so it stays off once the
		// screen has been viewed.
		PlayerPrefs.SetInt("notifChallenge", 0);
		slider.value = 0;
		// The stored flag defaults to 1, so the first visit clears the tier flags and
		// lastChallenge; the flag is set back to 1 on the first visit of each new day.
		int today = UnbiasedTime.Instance.Now().Year * 1000 + UnbiasedTime.Instance.Now().DayOfYear;
		if (PlayerPrefs.GetInt("dayChallenge", 0) != today) {
			PlayerPrefs.SetInt("dayChallenge", today);
			PlayerPrefs.SetInt("newDayChallenge", 1);
		}
		if (PlayerPrefs.GetInt("newDayChallenge", 1) == 1) {
			PlayerPrefs.SetInt("newDayChallenge", 0);
			PlayerPrefs.SetInt ("rewardWood", 0);
			PlayerPrefs.SetInt ("rewardIron", 0);
			PlayerPrefs.SetInt ("rewardGold", 0);
			PlayerPrefs.SetInt ("lastChallenge", -1);
            
		}
		// The reward visuals and the level are redrawn on every call, because the weekday and date
		// may have changed since the last one.
		DefineReward();
        DefineLevel();
		levelText.text = LanguageScript.get_string(LanguageScript.Title.level) + " " + currLevel;
		// After a daily reset this is -1, meaning no tier has been reached.
		int lastChall = PlayerPrefs.GetInt ("lastChallenge", -1);
		// The first pass only displays tiers already claimed. Checks run wood, then iron, then
		// gold, so the slider ends at the highest claimed tier (11.7, 48.8 or 100).
		if (PlayerPrefs.GetInt ("rewardWood", 0) == 1) {
			allValid [0].SetActive (true);
			slider.value = 11.7f;
			allGoRewards [0].SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("rewardIron", 0) == 1) {
			allValid [1].SetActive (true);
			allGoRewards [1].SetActive (false);
			slider.value = 48.8f;
		} 
		if (PlayerPrefs.GetInt ("rewardGold", 0) == 1) {
			allValid [2].SetActive (true);
			allGoRewards [2].SetActive (false);
			slider.value = 100;
		} 
		// The second pass grants tiers that are reached but not yet claimed. Each flag is saved
		// before its coroutine starts, so a second Refresh cannot grant the same tier again. For
		// example, lastChallenge 1 with no flags set grants tiers 0 and 1.
		if (lastChall >= 0) {
			if (PlayerPrefs.GetInt ("rewardWood", 0) == 0) { 
				PlayerPrefs.SetInt ("rewardWood", 1);
				allValid [0].SetActive (true);
				slider.value = 11.7f;
				StartCoroutine ("Reward", 0);
			}
		}
		if (lastChall >= 1) {
			if (PlayerPrefs.GetInt ("rewardIron", 0) == 0) { 
				PlayerPrefs.SetInt ("rewardIron", 1);
				allValid [1].SetActive (true);
				slider.value = 48.8f;
				StartCoroutine ("Reward", 1);
			}
		}
		if (lastChall == 2) {
			if (PlayerPrefs.GetInt ("rewardGold", 0) == 0) { 
				PlayerPrefs.SetInt ("rewardGold", 1);
				allValid [2].SetActive (true);
				slider.value = 100;
				StartCoroutine ("Reward", 2);
			}
		}
	}


	IEnumerator Reward (int value) {
		// The weekday is read after the one-second wait, so the grant follows the day at grant
		// time, which can differ from the day DefineReward displayed.
		yield return new WaitForSeconds(1);
		string curDay = UnbiasedTime.Instance.Now ().DayOfWeek.ToString ();
		allAnim [value].enabled = true;
		// Mirrors DefineReward: gold on Monday, then shield, sleep and speed twice over, with the
		// final else covering Sunday.
		if (curDay == "Monday") {
			settings.MyGold += goldRewards [value];
		} else if (curDay == "Tuesday") {
			settings.MyShield += boostRewards [value];
		} else if (curDay == "Wednesday") {
			settings.MySleep += boostRewards [value];
		} else if (curDay == "Thursday") {
			settings.MySpeed += boostRewards [value];
		} else if (curDay == "Friday") {
			settings.MyShield += boostRewards [value];
		} else if (curDay == "Saturday") {
			settings.MySleep += boostRewards [value];
		} else {
			settings.MySpeed += boostRewards [value];
		}
	}


	public void LaunchChallenge () {
		settings.lastLevel = currLevel;
		settings.challenge = true;
		System.GC.Collect();
		loading.SetActive(true);
		// The scene name is "level_" plus the number, so a level 7 challenge loads level_7 and
		// replaces the current scene.
		SceneManager.LoadScene(("level_" + currLevel));
	}
	
	
	void DefineLevel () {
        int now = UnbiasedTime.Instance.Now().Day;

        // Each level from 1 to 12 appears once per 12-day block. The third block covers only days
        // 25 to 31, so levels 8, 3, 7, 11 and 12 come up twice a month and the others three times.
        if (now == 1 || now == 13 || now == 25) {
            currLevel = 1;
        } else if (now == 2 || now == 14 || now == 26) {
            currLevel = 5;
        } else if (now == 3 || now == 15 || now == 27) {
            currLevel = 9;
        } else if (now == 4 || now == 16 || now == 28) {
            currLevel = 4;
        } else if (now == 5 || now == 17 || now == 29) {
            currLevel = 2;
        } else if (now == 6 || now == 18 || now == 30) {
            currLevel = 6;
        } else if (now == 7 || now == 19 || now == 31) {
            currLevel = 10;
        } else if (now == 8 || now == 20) {
            currLevel = 8;
        } else if (now == 9 || now == 21) {
            currLevel = 3;
        } else if (now == 10 || now == 22) {
            currLevel = 7;
        } else if (now == 11 || now == 23) {
            currLevel = 11;
        } else if (now == 12 || now == 24) {
            currLevel = 12;
        }
        // Levels divisible by 4 (4, 8, 12) share sprite "04". Other levels use a two-digit name,
        // zero-padded below 10: level 5 loads "05" and level 11 loads "11".
        if (currLevel % 4 == 0) {
			imageLevel[0].sprite = Resources.Load<Sprite>("04");
			imageLevel[1].sprite = Resources.Load<Sprite>("04");
		} else {
			if (currLevel < 10) {
				imageLevel[0].sprite = Resources.Load<Sprite>("0" + currLevel);
				imageLevel[1].sprite = Resources.Load<Sprite>("0" + currLevel);
			} else {
				imageLevel[0].sprite = Resources.Load<Sprite>(string.Empty + currLevel);
                imageLevel[1].sprite = Resources.Load<Sprite>(string.Empty + currLevel);
			}		
 		}
	}
	
	
	void DefineReward() {
		// Enum ToString returns the English member name whatever the culture, so these string
		// comparisons work on any locale.
		string day = UnbiasedTime.Instance.Now().DayOfWeek.ToString ();
		if (day == "Monday") {
			// All three tier icons show the same sprite; only the counts differ between tiers.
			spriteRewards[0].sprite = Resources.Load<Sprite>("coin");
			spriteRewards[1].sprite = Resources.Load<Sprite>("coin");
			spriteRewards[2].sprite = Resources.Load<Sprite>("coin");
			valueRewards[0].text = "x" + goldRewards[0];
			valueRewards[1].text = "x" + goldRewards[1];
			valueRewards[2].text = "x" + goldRewards[2];
		} else if (day == "Tuesday") {
			spriteRewards[0].sprite = Resources.Load<Sprite>("shield");
			spriteRewards[1].sprite = Resources.Load<Sprite>("shield");
			spriteRewards[2].sprite = Resources.Load<Sprite>("shield");
			valueRewards[0].text = "x" + boostRewards[0];
			valueRewards[1].text = "x" + boostRewards[1];
			valueRewards[2].text = "x" + boostRewards[2];
		} else if (day == "Wednesday") {
			spriteRewards[0].sprite = Resources.Load<Sprite>("sleep");
			spriteRewards[1].sprite = Resources.Load<Sprite>("sleep");
			spriteRewards[2].sprite = Resources.Load<Sprite>("sleep");
			valueRewards[0].text = "x" + boostRewards[0];
			valueRewards[1].text = "x" + boostRewards[1];
			valueRewards[2].text = "x" + boostRewards[2];
		} else if (day == "Thursday") {
			spriteRewards[0].sprite = Resources.Load<Sprite>("speed");
			spriteRewards[1].sprite = Resources.Load<Sprite>("speed");
			spriteRewards[2].sprite = Resources.Load<Sprite>("speed");
			valueRewards[0].text = "x" + boostRewards[0];
			valueRewards[1].text = "x" + boostRewards[1];
			valueRewards[2].text = "x" + boostRewards[2];
		} else if (day == "Friday") {
			spriteRewards[0].sprite = Resources.Load<Sprite>("shield");
			spriteRewards[1].sprite = Resources.Load<Sprite>("shield");
			spriteRewards[2].sprite = Resources.Load<Sprite>("shield");
			valueRewards[0].text = "x" + boostRewards[0];
			valueRewards[1].text = "x" + boostRewards[1];
			valueRewards[2].text = "x" + boostRewards[2];
		} else if (day == "Saturday") {
			spriteRewards[0].sprite = Resources.Load<Sprite>("sleep");
			spriteRewards[1].sprite = Resources.Load<Sprite>("sleep");
			spriteRewards[2].sprite = Resources.Load<Sprite>("sleep");
			valueRewards[0].text = "x" + boostRewards[0];
			valueRewards[1].text = "x" + boostRewards[1];
			valueRewards[2].text = "x" + boostRewards[2];
		} else {
			spriteRewards[0].sprite = Resources.Load<Sprite>("speed");
			spriteRewards[1].sprite = Resources.Load<Sprite>("speed");
			spriteRewards[2].sprite = Resources.Load<Sprite>("speed");
			valueRewards[0].text = "x" + boostRewards[0];
			valueRewards[1].text = "x" + boostRewards[1];
			valueRewards[2].text = "x" + boostRewards[2];
		}
	}
}
