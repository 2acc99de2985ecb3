using UnityEngine;

/// <summary>
/// Data of the level being played: its number, the run's timer, the bonuses held, the loot (gold,
/// gems) and the missions' counters, and the level's end (records, medal, unlock, end panel).
/// </summary>
public class LevelDataScript : MonoBehaviour {

	public static int idlevel;
	public int level;
	public GameObject panelEnd;

	public bool glider;
	public bool grounder;
	public bool nitro;

	public bool TimerStart;

	public delegate void MultiDelegate();
	public MultiDelegate myMultiDelegate;

	private float startTime;
	private float timer;
	private GameSettingsScript settings;
	private MissionsLevelScript missions;
	private GliderScript gliderScript;
	private GrounderScript grounderScript;
	private NitroScript nitroScript;

	void Awake () {
		idlevel = level;
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		missions = GameObject.Find("Missions").GetComponent<MissionsLevelScript>();
		GameObject player = GameObject.Find("Voulpy");
		gliderScript = player.GetComponent<GliderScript>();
		grounderScript = player.GetComponent<GrounderScript>();
		nitroScript = player.GetComponent<NitroScript>();
		// The menu centres its map on the last level launched; a challenge run does not count.
		if (!settings.challenge) {
			settings.lastLevel = level;
			PlayerPrefs.SetInt("LastLevelLaunch", level);
		}
	}

	public void StartTimer(){
		TimerStart = true;
		startTime = Time.time;
	}

	/// <summary>
	/// Keeps and returns the seconds elapsed since StartTimer.
	/// </summary>
	public float StopTimer(){
		timer = Time.time - startTime;
		return timer;
	}

	/// <summary>
	/// Coins (coin true) also count for the gold mission; gold from a barrel does not.
	/// </summary>
	public void lootGold(int value, bool coin){
		settings.MyGold += value;
		if (coin) {
			missions.IncreaseGold(value);
		}
	}

	public void lootNitro(int value){
		settings.MyGold += value;
		missions.IncreaseNitroGold();
	}

	public void LootEmerald(){
		settings.MyDiamond += 1;
	}

	public void BoxExplode(){
		missions.IncreaseBox();
	}

	public void MonsterTNTDead(){
		missions.MonsterTNTDead();
	}

	public void FindSecretArea(){
		missions.FindSecretArea();
	}

	public void GetBonus(ActivateBonusScript.bonus bonus){
		if (bonus == ActivateBonusScript.bonus.glider) {
			glider = true;
			gliderScript.GetGlider();
		} else if (bonus == ActivateBonusScript.bonus.grounder) {
			grounder = true;
			grounderScript.GetGrounder();
		} else if (bonus == ActivateBonusScript.bonus.nitro) {
			nitro = true;
			nitroScript.GetNitro();
		}
	}

	public void RemovePlaneur(){
		glider = false;
	}

	public void RemoveGrounder(){
		grounder = false;
	}

	public void RemoveNitro(){
		nitro = false;
	}

	/// <summary>
	/// Called on each new life: the bonuses are lost and every listener (platforms...) resets.
	/// </summary>
	public void ResetLevel(){
		glider = false;
		grounder = false;
		nitro = false;
		if (myMultiDelegate != null) {
			myMultiDelegate();
		}
	}

	/// <summary>
	/// A challenge run raises the tier reached today; a normal run keeps the best time, sets the
	/// medal, unlocks the next level and, on level 1, ends the tutorial. Then the end panel shows.
	/// </summary>
	public void EndLevel(){
		missions.CheckAtEnd();
		if (settings.challenge) {
			int[] timerRef = GameObject.Find("MedalReference").GetComponent<ChallengeReferenceScript>().GetTimer(level);
			int tier = -1;
			if (timer <= timerRef[2]) {
				tier = 2;
			} else if (timer < timerRef[1]) {
				tier = 1;
			} else if (timer < timerRef[0]) {
				tier = 0;
			}
			if (tier > PlayerPrefs.GetInt("lastChallenge", -1)) {
				PlayerPrefs.SetInt("lastChallenge", tier);
			}
		} else {
			float best = PlayerPrefs.GetFloat("best_record" + level, -1);
			if (best == -1 || timer < best) {
				PlayerPrefs.SetFloat("best_record" + level, timer);
			}
			int[] timerRef = GameObject.Find("MedalReference").GetComponent<MedalReferenceScript>().GetTimer(level);
			if (timer <= timerRef[2]) {
				PanelEndScript.medalRef = 3;
			} else if (timer <= timerRef[1]) {
				PanelEndScript.medalRef = 2;
			} else {
				PanelEndScript.medalRef = 1;
			}
			PlayerPrefs.SetInt("unlock_level_" + (level + 1), 1);
			if (level == 1 && PlayerPrefs.GetInt("tutoFinish", 0) == 0) {
				PlayerPrefs.SetInt("tutoFinish", 1);
				PlayerPrefs.SetInt("firstTuto", 1);
				panelEnd.GetComponent<PanelEndScript>().tuto = true;
			}
		}
		panelEnd.SetActive(true);
	}
}
