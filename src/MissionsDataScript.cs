/*
 * Holds the missions of every level as Inspector-filled pairs of arrays: mission types in level_N
 * and target values in value_N. GetBackMission picks the pair from the active scene name or a
 * given level number. It returns the mission type, its target and the player's current progress,
 * read from the MissionsLevelScript on the scene's "Missions" object. Awake keeps the first
 * instance alive across scene loads, destroys any later copy, and loads nine localized mission
 * texts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionsDataScript : MonoBehaviour {

	/// <summary>
	/// The integer values (gold 0 through nitro 8) are returned by GetBackMission and used by
	/// MissionsLevelScript as array indexes, so reordering the members changes what saved and
	/// configured data mean.
	/// </summary>
	public enum missions{gold , secret,monster,noMonster,jump,box,plane,tnt,nitro};

	[Header("Missions Level 1")]
	public missions[] level_1;
	/// <summary>
	/// value_N[i] is the target for level_N[i]; both arrays need an entry for every slot asked for,
	/// or indexing throws.
	/// </summary>
	public int[] value_1;
	
	[Header("Missions Level 2")]
	public missions[] level_2;
	public int[] value_2;

	[Header("Missions Level 3")]
	public missions[] level_3;
	public int[] value_3;

	[Header("Missions Level 4")]
	public missions[] level_4;
	public int[] value_4;

	[Header("Missions Level 5")]
	public missions[] level_5;
	public int[] value_5;

	[Header("Missions Level 6")]
	public missions[] level_6;
	public int[] value_6;

	[Header("Missions Level 7")]
	public missions[] level_7;
	public int[] value_7;

	[Header("Missions Level 8")]
	public missions[] level_8;
	public int[] value_8;

	[Header("Missions Level 9")]
	public missions[] level_9;
	public int[] value_9;

	[Header("Missions Level 10")]
	public missions[] level_10;
	public int[] value_10;

	[Header("Missions Level 11")]
	public missions[] level_11;
	public int[] value_11;

	[Header("Missions Level 12")]
	public missions[] level_12;
	public int[] value_12;
	
	[Header("Missions Level 13")]
	public missions[] level_13;
	public int[] value_13;
	
	[Header("Missions Level 14")]
	public missions[] level_14;
	public int[] value_14;
	
	[Header("Missions Level 15")]
	public missions[] level_15;
	public int[] value_15;
	
	[Header("Missions Level 16")]
	public missions[] level_16;
	public int[] value_16;

	public string[] textMissions;
	public MissionsLevelScript missionsLevel;
	/// <summary>
	/// Static, so the flag outlives scene loads and marks that a persistent instance already
	/// exists.
	/// </summary>
	static bool exist;

	void Awake(){
		
		if (!exist){
			exist=true;
			DontDestroyOnLoad(gameObject);
		}
		else{
			// A duplicate is destroyed at once and returns before it can overwrite the texts of
			// the surviving instance.
			DestroyImmediate(gameObject);
			return;
		}

				// Texts come from LanguageScript ids 9 to 17 in order.
				textMissions=new string[9];
				textMissions[0]=LanguageScript.get_string(9);
				textMissions[1]=LanguageScript.get_string(10);
				textMissions[2]=LanguageScript.get_string(11);
				textMissions[3]=LanguageScript.get_string(12);
				textMissions[4]=LanguageScript.get_string(13);
				textMissions[5]=LanguageScript.get_string(14);
				textMissions[6]=LanguageScript.get_string(15);
				textMissions[7]=LanguageScript.get_string(16);
				textMissions[8]=LanguageScript.get_string(17);
	}

	// Use this for initialization
	void Start () {		
		RefreshReference();
	}

	void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode) {
		RefreshReference();
	}

	/// <summary>
	/// UIID 0 mission 1  / level : 0
	/// | 1- type | 2-value | 3-player value
	/// </summary>
	public int[] GetBackMission(int pos,int currLevel){
		// A currLevel of -1 means "use the active scene"; otherwise a level number builds the
		// name, so 5 gives "level_5".
		string curr=SceneManager.GetActiveScene().name;
		if (currLevel!=-1){
			curr="level_"+currLevel;
		}
		switch (curr){
				case "level_1":
				// "level_base" shares level 1's missions, and "level_4 - Copy" shares level 4's.
				case "level_base":
				{
					return (GetBackOneMission(level_1,value_1,pos));
				}
				case "level_2":
				{
					return (GetBackOneMission(level_2,value_2,pos));
				}
				case "level_3":
				{
					return (GetBackOneMission(level_3,value_3,pos));
				}
				case "level_4":
				case "level_4 - Copy":
				{
					return (GetBackOneMission(level_4,value_4,pos));
				}
				case "level_5":
				{
					return (GetBackOneMission(level_5,value_5,pos));
				}
				case "level_6":
				{
					return (GetBackOneMission(level_6,value_6,pos));
				}
				case "level_7":
				{
					return (GetBackOneMission(level_7,value_7,pos));
				}
				case "level_8":
				{
					return (GetBackOneMission(level_8,value_8,pos));
				}
				case "level_9":
				{
					return (GetBackOneMission(level_9,value_9,pos));
				}
				case "level_10":
				{
					return (GetBackOneMission(level_10,value_10,pos));
				}
				case "level_11":
				{
					return (GetBackOneMission(level_11,value_11,pos));
				}
				case "level_12":
				{
					return (GetBackOneMission(level_12,value_12,pos));
				}
				case "level_13":
				{
					return (GetBackOneMission(level_13,value_13,pos));
				}
				case "level_14":
				{
					return (GetBackOneMission(level_14,value_14,pos));
				}
				case "level_15":
				{
					return (GetBackOneMission(level_15,value_15,pos));
				}
				case "level_16":
				{
					return (GetBackOneMission(level_16,value_16,pos));
				}
		}
		// Any other scene name gives null.
		return null;
	}
	
	int[] GetBackOneMission(missions[] currMissions ,int[] currValue, int pos){
		// Result layout is {type, target, progress}; for example, if level_2[1] is jump and
		// value_2[1] is 3, the result is {4, 3, currJump}.
		return (new int[]{((int)currMissions[pos]),currValue[pos] ,GetBackValuePlayer(currMissions[pos])});
	}

	int GetBackValuePlayer( missions currMission){
		RefreshReference();
		// With no "Missions" object in the scene, as in a menu, progress is reported as 0.
		if (GameObject.Find("Missions")==false){
			return 0;
		}

		if (currMission==missions.box){
			return missionsLevel.currBox;
		}
		if (currMission==missions.gold){
			return missionsLevel.currGold;
		}
		if (currMission==missions.jump){
			return missionsLevel.currJump;
		}
		// Both monster and noMonster report the sum of regular and element kills.
		if (currMission==missions.monster){
			return missionsLevel.currMonster+missionsLevel.currMonsterElement;
		}
		if (currMission==missions.nitro){
			return missionsLevel.currNitroGold;
		}
		if (currMission==missions.noMonster){
			return missionsLevel.currMonster+missionsLevel.currMonsterElement;
		}
		if (currMission==missions.plane){
			return missionsLevel.currCircle;
		}
		if (currMission==missions.secret){
			return missionsLevel.currZone;
		}
		if (currMission==missions.tnt){
			return missionsLevel.currTNTKill;
		}
		return 0;
	}

	void RefreshReference(){
		
		// The reference is only replaced when the object is found; otherwise the previous one is
		// kept.
		if (GameObject.Find("Missions")){
			missionsLevel=GameObject.Find("Missions").GetComponent<MissionsLevelScript>();
		}
	}


}
