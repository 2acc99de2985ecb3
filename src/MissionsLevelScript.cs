/*
 * Tracks the current level's three mission slots during play and marks them complete. Awake asks
 * MissionsDataScript for slots 0–2 of the active scene, records in reference which slot each
 * mission type occupies, and sets that type's flag and goal. Gameplay calls the counter methods,
 * most of which re-run RefreshMissions. The jump and no-monster missions are checked only in
 * CheckAtEnd, because a maximum or a zero can only be judged once the level is over.
 * ValideMissions saves a completed slot in PlayerPrefs as "level_<id>_<slot>", and Start reads
 * those keys back to show stars earned earlier.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MissionsLevelScript : MonoBehaviour {

	AudioSource clipCompleted;

	[Header("Mission Infos")]
	public bool missionGold;
	public int nbrGoldGoal;
	public int currGold;

	public bool missionZone;
	public int currZone;

	public bool missionMonster; //Exact Monsters Destroy
	public int nbrMonsterGoal;
	public int currMonster;
	public int currMonsterElement;

	public bool missionNoMonster;

	public bool missionJump;
	public int nbrJumpGoal;
	public int currJump;

	public bool missionPlaneur;
	public int nbrCircleGoal;
	public int currCircle;

	public bool missionTNT;
	public int nbrTNTKill;
	public int currTNTKill;

	public bool missionNitro;
	public int nbrNitroGold;
	public int currNitroGold;

	public bool missionBox;
	public int nbrBoxGoal;
	public int currBox;

	[Header("UI Status stars")]
	public Animator[] animatorStars;
	public ParticleSystem[] explodeStarsParticles;
	public Image[] starsSprite;

	Animator animatorPopUp;

	/// <summary>
	/// reference is indexed by mission type value and holds a slot from 0 to 2, so it needs nine
	/// entries to accept any type; missionsValided is indexed by slot.
	/// </summary>
	public int[] reference;
	public int[] missionsValided;

	MissionsDataScript missionData;
	GameSettingsScript settings;

	void Awake(){
		missionData=GameObject.Find("MissionsData").GetComponent<MissionsDataScript>();
		animatorPopUp=GameObject.Find("Missions_completed").GetComponent<Animator>();		
		settings=GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
		
		// Must run after MissionsData exists; an unrecognized scene makes GetBackMission return
		// null, and indexing that result throws.
		ActivateMission();
		clipCompleted=GetComponent<AudioSource>();
	}

	void Start () {
		// Marking earlier completions in missionsValided stops ValideMissions from replaying their
		// sound and animations.
		if (PlayerPrefs.GetInt("level_"+LevelDataScript.idlevel+"_0",0)==1){
			starsSprite[0].sprite=Resources.Load<Sprite>("stars");
			missionsValided[0]=1;
		}
		if (PlayerPrefs.GetInt("level_"+LevelDataScript.idlevel+"_1",0)==1){
			starsSprite[1].sprite=Resources.Load<Sprite>("stars");
			missionsValided[1]=1;
		}
		if (PlayerPrefs.GetInt("level_"+LevelDataScript.idlevel+"_2",0)==1){
			starsSprite[2].sprite=Resources.Load<Sprite>("stars");
			missionsValided[2]=1;
		}
	}
	

	void ActivateMission(){
		int[] mission1=missionData.GetBackMission(0,-1);
		int[] mission2=missionData.GetBackMission(1,-1);
		int[] mission3=missionData.GetBackMission(2,-1);
		// For slots {jump, gold, box} this sets reference[4]=0, reference[0]=1 and reference[5]=2;
		// if two slots share a type, the later slot wins.
		reference[mission1[0]]=0;
		reference[mission2[0]]=1;
		reference[mission3[0]]=2;
		DefineMissionAndValue(mission1);
		DefineMissionAndValue(mission2);
		DefineMissionAndValue(mission3);
	}

	void DefineMissionAndValue(int[] oneMission){
		// A type with no matching branch leaves every flag unset, so that slot can never complete.
		if ( oneMission[0]==(int)MissionsDataScript.missions.gold){
			missionGold=true;
			nbrGoldGoal=oneMission[1];
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.secret){
			missionZone=true;
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.monster){
			missionMonster=true;
			nbrMonsterGoal=oneMission[1];
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.noMonster){
			missionNoMonster=true;
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.jump){
			missionJump=true;
			nbrJumpGoal=oneMission[1];
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.box){
			missionBox=true;
			nbrBoxGoal=oneMission[1];
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.plane){
			missionPlaneur=true;
			nbrCircleGoal=oneMission[1];
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.tnt){
			missionTNT=true;
			nbrTNTKill=oneMission[1];
			return;
		}
		if ( oneMission[0]==(int)MissionsDataScript.missions.nitro){
			missionNitro=true;
			nbrNitroGold=oneMission[1];
			return;
		}
	}

	public void IncreaseGold(int value){
		currGold+=value;		
		RefreshMissions();
	}
	public void IncreaseNitroGold(){
		currNitroGold+=1;		
		RefreshMissions();
	}
	public void IncreaseBox(){
		currBox+=1;		
		RefreshMissions();
	}
	public void FindSecretArea(){
		currZone+=1;
		// Capped at 2, which is exactly the count the secret mission requires.
		if (currZone>2){
			currZone=2;
		}
		RefreshMissions();
	}

	public void CountJump(){
			// Does not refresh missions, because jumps are judged only in CheckAtEnd.
			currJump+=1;
	}
	public void IncreaseCircle(){
		currCircle+=1;
		RefreshMissions();
	}
	public void MonsterDead(){
		currMonster+=1;
		RefreshMissions();
	}

	public void MonsterDeadElement(){
		currMonsterElement+=1;		
		RefreshMissions();
	}

	public void MonsterTNTDead(){
		currTNTKill+=1;
		RefreshMissions();
	}

	public void RefreshMissions(){
		if (missionGold && currGold>=nbrGoldGoal){
			ValideMissions(reference[(int)MissionsDataScript.missions.gold]);
		}
		if (missionZone && currZone>=2){
			ValideMissions(reference[(int)MissionsDataScript.missions.secret]);
		}
		if (missionMonster && (currMonster+currMonsterElement)>=nbrMonsterGoal){
			ValideMissions(reference[(int)MissionsDataScript.missions.monster]);
		}
		
		if (missionBox && currBox>=nbrBoxGoal){
			ValideMissions(reference[(int)MissionsDataScript.missions.box]);
		}
		if (missionPlaneur && currCircle>=nbrCircleGoal){
			ValideMissions(reference[(int)MissionsDataScript.missions.plane]);
		}
		if (missionTNT && currTNTKill>=nbrTNTKill){
			ValideMissions(reference[(int)MissionsDataScript.missions.tnt]);
		}
		if (missionNitro && currNitroGold>=nbrNitroGold){
			ValideMissions(reference[(int)MissionsDataScript.missions.nitro]);
		}
	}

	public void ResetJump(){
		currJump=0;
	}

	public void CheckAtEnd(){
		
		// The no-monster mission passes only when both kill counters are still zero.
		if (missionNoMonster && (currMonster+currMonsterElement)==0){
			ValideMissions(reference[(int)MissionsDataScript.missions.noMonster]);
		}
		
		// The jump goal is a maximum: with a goal of 3, ending on 3 jumps passes and ending on 4
		// fails.
		if (missionJump && currJump<=nbrJumpGoal){
			
			ValideMissions(reference[(int)MissionsDataScript.missions.jump]);
		}
	}

	public void ValideMissions(int pos){
		// In challenge mode nothing is saved or shown.
		if (settings.challenge){
			return;
		}
		// A completed slot returns early, so repeated refreshes never replay the sound or the
		// animations.
		if (missionsValided[pos]==1){
			return;
		}
		if (clipCompleted){
			clipCompleted.Play();
		}
		missionsValided[pos]=1;
		PlayerPrefs.SetInt("level_"+LevelDataScript.idlevel+"_"+pos,1);
		starsSprite[pos].sprite=Resources.Load<Sprite>("stars");
		animatorStars[pos].Play("stars_popup");
		animatorPopUp.Play("missionsCompleted");
		
	}
}
