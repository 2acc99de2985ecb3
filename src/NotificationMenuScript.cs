/*
 * Shows a badge counting the bonus types (seagull, TNT, nitro) whose current amount meets the
 * level-up threshold for their level while still below the maximum level. It listens to
 * GameSettingsScript.OnValueChange only while enabled, so the badge updates whenever a value
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NotificationMenuScript : MonoBehaviour {

	public Text upgradeCards;
	public GameObject notifCard;
	GameSettingsScript settings;

	void Awake(){
		settings=GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}
	void OnEnable () {
		GameSettingsScript.OnValueChange+=Refresh;
		Refresh();	
	}

	void OnDisable () {
		GameSettingsScript.OnValueChange-=Refresh;
		
	}

	public void Refresh(){		
		CheckCard();
	}

	void CheckCard(){
		int nbr=0;
		// levelUpRef is indexed by level minus 1, so levels start at 1; a level 1 seagull compares
		// against levelUpRef[0].
		if (settings.GetCurrentSeagull()>=settings.levelUpRef[settings.MyLevelSeagull-1] && settings.MyLevelSeagull<BonusSettingsScript.maxLevel){
			nbr++;
		}
		if (settings.GetCurrentTNT()>=settings.levelUpRef[settings.MyLevelTNT-1] && settings.MyLevelTNT<BonusSettingsScript.maxLevel){
			nbr++;
		}
		if (settings.GetCurrentNitro()>=settings.levelUpRef[settings.MyLevelNitro-1] &&settings.MyLevelNitro<BonusSettingsScript.maxLevel){
			nbr++;
		}

		if (nbr>0){
			notifCard.SetActive(true);
			upgradeCards.text=nbr+"";
		}
		else{
			if (notifCard){
				notifCard.SetActive(false);
			}
			
		}
	}

	void Start () {
		
	}

	void Update () {
		
	}
}
