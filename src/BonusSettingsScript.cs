/*
 * Keeps one persistent set of per-level bonus tables and answers stat and price queries for the
 * three bonuses, using the player's levels held in GameSettingsScript. Each table has eight
 * entries, one per level. A level's total speed or duration is the sum of entries up to that
 * level, and the next-level figure is the single entry that the next level adds. Price and
 * level-up checks read the entry for the current level, so levels run from 1 to 8.
 */
using UnityEngine;

public class BonusSettingsScript : MonoBehaviour {

	public enum bonus {
		fly,
		tnt,
		nitro,
	};

	/// <summary>
	/// Static, so a copy created by a later scene load sees the first instance and destroys itself
	/// before any table is filled.
	/// </summary>
	private static bool exist = false;
	public static int maxLevel = 8;

	private int[] price;
	private int[] speedSeagull;
	private float[] durationSeagull;
	private float[] useTnt;


	private int[] speedNitro;
	private float[] durationNitro;

	private GameSettingsScript settings;

	// Use this for initialization
	void Awake () {
		if (!exist) {
			// this is the first instance - make it persist
			exist = true;
			DontDestroyOnLoad (this);
		} else {
			// this must be a duplicate from a scene reload - DESTROY!
			DestroyImmediate (gameObject);
			return;
		}
		settings = GameObject.Find ("GameSettings").GetComponent<GameSettingsScript> ();

		// Index 0 holds the base value at level 1, and each later entry is the amount that one
		// more level adds.
		useTnt = new float[8];
		useTnt [0] = 3f;
		useTnt [1] = 0.2f;
		useTnt [2] = 0.2f;
		useTnt [3] = 0.3f;
		useTnt [4] = 0.3f;
		useTnt [5] = 0.4f;
		useTnt [6] = 0.4f;
		useTnt [7] = 0.5f;

		speedNitro = new int[8];
		speedNitro [0] = 22;
		speedNitro [1] = 1;
		speedNitro [2] = 1;
		speedNitro [3] = 1;
		speedNitro [4] = 1;
		speedNitro[5] = 1;
		speedNitro[6] = 1;
		speedNitro[7] = 1;

		durationNitro = new float[8];
		durationNitro [0] = 1.3f;
		durationNitro [1] = 0.1f;
		durationNitro [2] = 0.1f;
		durationNitro [3] = 0.1f;
		durationNitro [4] = 0.1f;
		durationNitro[5] = 0.1f;
		durationNitro[6] = 0.1f;
		durationNitro[7] = 0.1f;

		speedSeagull = new int[8];
		speedSeagull [0] = 24;
		speedSeagull [1] = 1;
		speedSeagull [2] = 1;
		speedSeagull [3] = 1;
		speedSeagull [4] = 1;
		speedSeagull[5] = 1;
		speedSeagull[6] = 1;
		speedSeagull[7] = 1;

		durationSeagull = new float[8];
		durationSeagull [0] = 2.3f;
		durationSeagull [1] = 0.1f;
		durationSeagull [2] = 0.1f;
		durationSeagull [3] = 0.1f;
		durationSeagull [4] = 0.1f;
		durationSeagull[5] = 0.1f;
		durationSeagull[6] = 0.1f;
		durationSeagull[7] = 0.1f;

		price = new int[8];
		price [0] = 5;
		price [1] = 10;
		price [2] = 100;
		price [3] = 250;
		price [4] = 450;
		price [5] = 700;
		price [6] = 1000;
		price [7] = 1350;
			

	}
	void Start () {	
	}

	/// <summary>
	/// Reads the price entry for the current level: level 1 gives price[0] = 5, and level 3 gives
	/// price[2] = 100.
	/// </summary>
	public int GetPrice(bonus currBonus) {
		if (currBonus == bonus.fly) {
			return price [settings.MyLevelSeagull - 1];
		} else if (currBonus == bonus.tnt) {
			return price [settings.MyLevelTNT - 1];
		} else if (currBonus == bonus.nitro) {
			return price [settings.MyLevelNitro - 1];
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Sums the speed entries for every level reached, so seagull level 3 gives 24 + 1 + 1 = 26;
	/// tnt has no speed table and returns 0.
	/// </summary>
	public int GetCurrSpeed(bonus currBonus) {
		int sum = 0;
		int maxl = 0;
		if (currBonus == bonus.fly) {
			maxl = settings.MyLevelSeagull; 
			for (int i = 0; i < maxl; i++) {
				sum += speedSeagull [i];
			}
		} else if (currBonus == bonus.nitro) {
			maxl = settings.MyLevelNitro;
			for (int i = 0; i < maxl; i++) {
				sum += speedNitro [i];
			}
		}
		return sum;
	}

	/// <summary>
	/// True when the current stat from GameSettingsScript has reached the levelUpRef threshold for
	/// this bonus's current level.
	/// </summary>
	public bool CanLevelUp(bonus currBonus) {
		if (currBonus == bonus.fly) {
			if(settings.GetCurrentSeagull() >= settings.levelUpRef [settings.MyLevelSeagull - 1]) {
				return true;
			}
		} else if (currBonus == bonus.tnt) {
			if(settings.GetCurrentTNT() >= settings.levelUpRef [settings.MyLevelTNT - 1]) {
				return true;
			}
		} else if (currBonus == bonus.nitro) {
			if(settings.GetCurrentNitro() >= settings.levelUpRef [settings.MyLevelNitro - 1]) {
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Works the same way over durations: tnt level 2 gives 3 + 0.2 = 3.2, and nitro level 2 gives
	/// 1.3 + 0.1 = 1.4.
	/// </summary>
	public float GetCurrDuration(bonus currBonus) {
		float sum = 0;
		int maxl = 0;
		if (currBonus == bonus.fly) {
			maxl = settings.MyLevelSeagull; 
			for (int i = 0; i < maxl; i++) {
				sum += durationSeagull [i];
			}
		} else if (currBonus == bonus.tnt) {
			maxl = settings.MyLevelTNT; 
			for (int i = 0; i < maxl; i++) {
				sum += useTnt [i];
			}
		} else if (currBonus == bonus.nitro) {
			maxl = settings.MyLevelNitro; 
			for (int i = 0; i < maxl; i++) {
				sum += durationNitro [i];
			}
		}
		return sum;
	}

	/// <summary>
	/// Indexing at the current level gives the next level's entry because the tables start at level
	/// 1, so this needs a level below 8.
	/// </summary>
	public int GetNextSpeed(bonus currBonus) {
		int res = 0;
		if (currBonus == bonus.fly) {
			res = speedSeagull [settings.MyLevelSeagull];
		} else if (currBonus == bonus.nitro) {
			res = speedNitro [settings.MyLevelNitro];
		}
		return res;
	}

	public float GetNextDuration(bonus currBonus) {
		float res = 0;
		if (currBonus == bonus.fly) {
			res = durationSeagull [settings.MyLevelSeagull];
		} else if (currBonus == bonus.tnt) {
			res = useTnt [settings.MyLevelTNT];
		} else if (currBonus == bonus.nitro) {
			
			res = durationNitro [settings.MyLevelNitro];
		}
		return res;
	}

}
