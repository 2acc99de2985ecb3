using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using M = MissionsDataScript.missions;

/// <summary>
/// The objects every scene holds and that survive scene loads (the first copy wins: the game's
/// scripts destroy later copies in their Awake), plus MedalReference, which every scene has.
/// Built first by both scene builders, in an order that lets each Awake find what it needs:
/// GameSettings before BonusSettings, the language before MissionsData.
/// </summary>
public static class Persistent
{
	/// <summary>Bonus level thresholds: copies needed at levels 1..8 (levelUpRef[level - 1]).</summary>
	public static readonly int[] LevelUpRef = { 2, 3, 4, 5, 6, 8, 10, 12 };

	/// <summary>Missions of levels 1..16: three distinct kinds each, with their goals.</summary>
	public static readonly MissionsDataScript.missions[][] Missions =
	{
		new[] { M.gold, M.jump, M.secret },         // 1 (tutorial)
		new[] { M.gold, M.box, M.noMonster },       // 2
		new[] { M.gold, M.monster, M.plane },       // 3
		new[] { M.secret, M.tnt, M.jump },          // 4
		new[] { M.gold, M.nitro, M.box },           // 5
		new[] { M.monster, M.plane, M.secret },     // 6
		new[] { M.gold, M.tnt, M.jump },            // 7
		new[] { M.nitro, M.box, M.noMonster },      // 8
		new[] { M.gold, M.secret, M.monster },      // 9
		new[] { M.plane, M.tnt, M.jump },           // 10
		new[] { M.gold, M.nitro, M.noMonster },     // 11
		new[] { M.box, M.secret, M.monster },       // 12
		new[] { M.gold, M.plane, M.tnt },           // 13
		new[] { M.nitro, M.jump, M.secret },        // 14
		new[] { M.gold, M.box, M.noMonster },       // 15
		new[] { M.monster, M.tnt, M.secret },       // 16
	};

	/// <summary>
	/// Goals matching Missions: what the host's level holds (6 coin gold, 1 monster, 1 box, 1 TNT
	/// kill, 6 nitro pieces, as many glider circles as the goal); jumps at most; secret: 2 zones.
	/// </summary>
	public static readonly int[][] Goals =
	{
		new[] { 6, 20, 2 },
		new[] { 6, 1, 0 },
		new[] { 6, 1, 1 },
		new[] { 2, 1, 25 },
		new[] { 6, 6, 1 },
		new[] { 1, 2, 2 },
		new[] { 6, 1, 30 },
		new[] { 6, 1, 0 },
		new[] { 6, 2, 1 },
		new[] { 2, 1, 30 },
		new[] { 6, 6, 0 },
		new[] { 1, 2, 1 },
		new[] { 6, 3, 1 },
		new[] { 6, 35, 2 },
		new[] { 6, 1, 0 },
		new[] { 1, 1, 2 },
	};

	/// <summary>Medal times of level N (seconds): entry 0 the easiest, entry 2 the hardest (gold).</summary>
	public static int[] MedalTimes(int level) { return new[] { 60 + 5 * level, 45 + 4 * level, 30 + 3 * level }; }

	/// <summary>Challenge tier times of level N (seconds): wood, iron, gold.</summary>
	public static int[] ChallengeTimes(int level) { return new[] { 55 + 5 * level, 40 + 4 * level, 28 + 3 * level }; }

	public const int LevelCount = 16;

	public static void Build()
	{
		GameObject settings = new GameObject("GameSettings");
		GameSettingsScript gameSettings = settings.AddComponent<GameSettingsScript>();
		gameSettings.levelUpRef = (int[])LevelUpRef.Clone();

		new GameObject("BonusSettings").AddComponent<BonusSettingsScript>();
		new GameObject("SkinsSettings").AddComponent<SkinsSettingsScript>();

		GameObject language = new GameObject("Language");
		FillLanguages(language.AddComponent<LanguageScript>());

		GameObject missionsData = new GameObject("MissionsData");
		MissionsDataScript missions = missionsData.AddComponent<MissionsDataScript>();
		for (int i = 1; i <= LevelCount; i++)
		{
			typeof(MissionsDataScript).GetField("level_" + i).SetValue(missions, (MissionsDataScript.missions[])Missions[i - 1].Clone());
			typeof(MissionsDataScript).GetField("value_" + i).SetValue(missions, (int[])Goals[i - 1].Clone());
		}

		new GameObject("AB").AddComponent<ABScript>();

		// MedalReference (medal and challenge times): a scene object, not a persistent one, found
		// by name by GameSettings (menu) and the level's challenge panel.
		GameObject medal = new GameObject("MedalReference");
		FillTimes(medal.AddComponent<MedalReferenceScript>(), MedalTimes);
		FillTimes(medal.AddComponent<ChallengeReferenceScript>(), ChallengeTimes);
	}

	static void FillTimes(MonoBehaviour script, Func<int, int[]> times)
	{
		int[] easy = new int[LevelCount], medium = new int[LevelCount], hard = new int[LevelCount];
		for (int i = 1; i <= LevelCount; i++)
		{
			int[] t = times(i);
			easy[i - 1] = t[0];
			medium[i - 1] = t[1];
			hard[i - 1] = t[2];
		}
		Type type = script.GetType();
		type.GetField("timerEasy").SetValue(script, easy);
		type.GetField("timerMedium").SetValue(script, medium);
		type.GetField("timerHard").SetValue(script, hard);
	}

	static void FillLanguages(LanguageScript language)
	{
		string dir = Path.Combine(AppContext.BaseDirectory, "Languages");
		foreach (FieldInfo field in typeof(LanguageScript).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType != typeof(TextAsset))
				continue;
			string path = Path.Combine(dir, field.Name.Replace("_xml", ".xml"));
			if (File.Exists(path))
				field.SetValue(language, new TextAsset(File.ReadAllText(path)));
		}
	}
}
