/*
 * Turns a trigger collider into a bonus pickup of one of three kinds. Awake finds the bonus panel
 * manager, the controller canvas and the player by scene name, and Start finds the level data.
 * When the player touches the pickup, the first pickup of each kind recorded in PlayerPrefs opens
 * that kind's tutorial panel, ends joystick movement and hides the controller. Every pickup then
 * reports the bonus to the level data and deactivates the object until Reset.
 */
using UnityEngine;

public class ActivateBonusScript : MonoBehaviour {

	public enum bonus 
	{
		glider,
		grounder,
		nitro,
	};
	public bonus currBonus;

	/// <summary>
	/// Set on pickup and cleared by Reset; while it is set, further triggers are ignored.
	/// </summary>
	private bool taken = false;
	private LevelDataScript levelData;
	private GameObject controller;
	private PanelBonusManagerScript panelManager;
	private PlayerController playerController;


	void Awake() {
		panelManager = GameObject.Find ("PanelBonusManager").GetComponent<PanelBonusManagerScript> ();
		controller = GameObject.Find ("Canvas_controller");
		playerController = GameObject.Find ("Voulpy").GetComponent<PlayerController> ();
	}
	// Use this for initialization
	void Start () {
		levelData = GameObject.Find ("LevelData").GetComponent<LevelDataScript> ();
	}	
	// Update is called once per frame
	void Update () {		
	}
	public void Reset() {
		taken = false;
		gameObject.SetActive (true);
	}
	void OnTriggerEnter(Collider other){
		
		if (this.taken || other.gameObject.tag != "Player") {
			return;
		}

		if ((PlayerPrefs.GetInt("FirstTimePlaneur",0) == 0) && (this.currBonus == bonus.glider)) {
			PlayerPrefs.SetInt("FirstTimePlaneur",1);
			this.panelManager.ShowPlaneurPanel ();
			this.playerController.On_JoystickMoveEnd ();
			this.controller.SetActive (false);
		} 

		if ((PlayerPrefs.GetInt("FirstTimeTnt",0)==0) && (this.currBonus == bonus.grounder)) {
			PlayerPrefs.SetInt("FirstTimeTnt",1);
			this.panelManager.ShowTntPanel ();
			this.playerController.On_JoystickMoveEnd ();
			this.controller.SetActive (false);
		}

		if ((PlayerPrefs.GetInt("FirstTimeNitro",0)==0) && (this.currBonus == bonus.nitro)) {
			PlayerPrefs.SetInt("FirstTimeNitro",1);
			this.panelManager.ShowNitroPanel ();
			this.playerController.On_JoystickMoveEnd ();
			this.controller.SetActive (false);
		}

		if (other.gameObject.tag == "Player") {
			taken = true;
			levelData.GetBonus (currBonus);
			gameObject.SetActive (false);
		}
	}




}
