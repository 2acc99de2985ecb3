/*
 * Runs the three per-life boosts (shield, monster sleep and speed) as UI buttons whose stock comes
 * from GameSettingsScript. Awake finds each button and its child images and labels by scene name
 * and wires the clicks. In the arrays index 0 is shield, 1 sleep and 2 speed, the same index
 * passed to panelBoost.Show. Each use greys its button and stays locked until ResetBoost clears
 * the flags and starts LatePop, which re-enables the buttons one after another. In challenge mode
 * boosts cost nothing, counts are blanked, and each use raises a saved useBoostChallenge count
 * that decides whether the help arrow shows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BoostScript : MonoBehaviour {

	public ShieldPlayerScript shieldScript;

	/// <summary>
	/// Enemies that RemoveMonster may put to sleep and EnableMonster wakes; both loops skip null or
	/// inactive entries.
	/// </summary>
	public GameObject[] Enemy;

	private Transform particlesTransform;
	private PanelBoostScript panelBoost;

	private PlayerController playerController;

	public Text shieldTxt;
	public Text monsterTxt;
	public Text speedTxt;
	private Transform transformPlayer;

	/// <summary>
	/// Copies of the settings stock that the activation checks read; RefreshValue reloads them
	/// right after each spend.
	/// </summary>
	private int nbrShield;
	private int nbrRemoveMonster;
	private int nbrSpeed;

	/// <summary>
	/// Per-life locks, set on use and cleared only by ResetBoost, so each boost fires at most once
	/// between resets.
	/// </summary>
	private bool shieldActivated;
	private bool monsterActivated;
	private bool speeddActivated;

	public ParticleSystem particleActivateBoost;

	public Button buttonShield;
	public Button buttonSleep;
	public Button buttonSpeed;

	public Image background_shield, background_sleep, background_speed;
	public Image iconShield, iconSleep, iconSpeed;
	public Material greyMaterial ;

    public Animator[] buttonAnim;
    public Image[] buttonPlus;
    public Text[] textFree;

	private GameSettingsScript settings;

	private Animator GORemovedMonster;
	private Text TextRemovedMonster;
	public Animator arrowHelpAnim;
	public Image icon_interrogation;

	/// <summary>
	/// Mirrors the PlayerPrefs key useBoostChallenge; each challenge-mode activation increments it
	/// and writes it back at once.
	/// </summary>
	private int useBoostChallenge;
	/// <summary>
	/// Counts ResetBoost calls since this component loaded, and LatePop compares it against fixed
	/// values to show the arrow.
	/// </summary>
	private int countDeathLevel;

	void Awake(){
		// A GameSettings object must exist in the scene; RefreshValue at the end of Awake reads
		// the same three counts again.
		settings                 = GameObject.Find ("GameSettings").GetComponent<GameSettingsScript> ();
		nbrShield                = settings.MyShield;
		nbrRemoveMonster         = settings.MySleep;
		nbrSpeed                 = settings.MySpeed;

		playerController         = GameObject.Find ("Voulpy").GetComponent<PlayerController> ();
		transformPlayer          = playerController.transform;
		particlesTransform       = particleActivateBoost.transform;
		// These lookups replace any Inspector assignment, and a missing scene name makes
		// GetComponent run on null and throw.
		buttonShield             = GameObject.Find ("Button_shield").GetComponent<Button> ();
		buttonSleep              = GameObject.Find ("Button_sleep").GetComponent<Button> ();
		buttonSpeed              = GameObject.Find ("Button_speed").GetComponent<Button> ();
		panelBoost               = GameObject.Find ("Panel_boost").GetComponent<PanelBoostScript> ();

		// Listeners are added in code, so the same methods also wired in the Inspector would run
		// twice per click.
		buttonShield.onClick.AddListener(() => { ActivateShield(); });
		buttonSleep.onClick.AddListener(() => { RemoveMonster();   });
		buttonSpeed.onClick.AddListener(() => { ActivateSpeed();   });

		GORemovedMonster = GameObject.Find ("MonsterRemovedText").GetComponent<Animator>();
		TextRemovedMonster = GORemovedMonster.GetComponent<Text>();

		// Rebuilt here in the fixed order shield, sleep, speed that RefreshValue, LatePop, tutoPop
		// and ShowBoost index into.
		buttonAnim = new Animator[3];
		buttonAnim[0]            = buttonShield.GetComponent<Animator>();
        buttonAnim[1]            = buttonSleep.GetComponent<Animator>();
        buttonAnim[2]            = buttonSpeed.GetComponent<Animator>();

		background_shield        = buttonShield.GetComponent<Transform>().Find("background_gold").GetComponent<Image>();
		background_sleep         = buttonSleep.GetComponent<Transform>().Find("background_gold").GetComponent<Image>();
		background_speed         = buttonSpeed.GetComponent<Transform>().Find("background_gold").GetComponent<Image>();

		buttonPlus = new Image[3];
		buttonPlus[0]            = buttonShield.GetComponent<Transform>().Find("plus").GetComponent<Image>();
		buttonPlus[1]            = buttonSleep.GetComponent<Transform>().Find("plus").GetComponent<Image>();
		buttonPlus[2]            = buttonSpeed.GetComponent<Transform>().Find("plus").GetComponent<Image>();

		iconShield               = buttonShield.GetComponent<Transform>().Find("icon").GetComponent<Image>();
		iconSleep                = buttonSleep.GetComponent<Transform>().Find("icon").GetComponent<Image>();
		iconSpeed                = buttonSpeed.GetComponent<Transform>().Find("icon").GetComponent<Image>();

		icon_interrogation       = GameObject.Find ("icon_interrogation").GetComponent<Image>();

        textFree = new Text[3];
		textFree[0]              = buttonShield.GetComponent<Transform>().Find("freeGO").GetComponent<Text>();
		textFree[1]              = buttonSleep.GetComponent<Transform>().Find("freeGO").GetComponent<Text>();
		textFree[2]              = buttonSpeed.GetComponent<Transform>().Find("freeGO").GetComponent<Text>();

		shieldTxt                = buttonShield.GetComponent<Transform>().Find("value").GetComponent<Text>();
		monsterTxt               = buttonSleep.GetComponent<Transform>().Find("value").GetComponent<Text>();
		speedTxt                 = buttonSpeed.GetComponent<Transform>().Find("value").GetComponent<Text>();

		arrowHelpAnim            = GameObject.Find ("arrow_boost").GetComponent<Animator>()     ;
		// Read from PlayerPrefs so the count carries across sessions; Start and LatePop read the
		// key directly instead of this field.
		useBoostChallenge        = PlayerPrefs.GetInt("useBoostChallenge",0)                    ;
		RefreshValue();
	}

	void Start () {
		// Challenge mode blanks the counts and plus badges because boosts are free there;
		// otherwise only the freeGO labels are blanked.
		if (settings.challenge) {
			shieldTxt.text   = string.Empty;
			monsterTxt.text  = string.Empty;
			speedTxt.text    = string.Empty;
			buttonPlus[0].enabled = false;
			buttonPlus[1].enabled = false;
			buttonPlus[2].enabled = false;
			if (PlayerPrefs.GetInt("useBoostChallenge",0)<9) {
				ShowArrow();
			}
		} else {
			if (textFree[0]) {
				textFree[0].text = string.Empty;
				textFree[1].text = string.Empty;
				textFree[2].text = string.Empty;
			}
			// Outside challenge the arrow appears on level id 2 while unlock_level_3 is still 0.
			if (LevelDataScript.idlevel == 2 && PlayerPrefs.GetInt("unlock_level_3",0) == 0) {
				ShowArrow();
			}
		}
	}

	// Refresh les valeurs
	public void RefreshValue(){
		
		// A plus badge shows only on a boost with zero stock; for example MyShield 0 and MySleep 2
		// put the badge on shield alone.
		nbrShield        = settings.MyShield;
		nbrRemoveMonster = settings.MySleep;
		nbrSpeed         = settings.MySpeed;

		if (nbrShield == 0) {
			buttonPlus[0].enabled = true;
		} else {
			buttonPlus[0].enabled = false;
		}
		if (nbrRemoveMonster == 0) {
			buttonPlus[1].enabled = true;
		} else {
			buttonPlus[1].enabled = false;
		}
		if (nbrSpeed == 0) {
			buttonPlus[2].enabled = true;
		} else {
			buttonPlus[2].enabled = false;
		}
		
		// Counts are written even in challenge mode, so a later call refills labels that Start
		// blanked.
		shieldTxt.text       = nbrShield.ToString ();
		monsterTxt.text      = nbrRemoveMonster.ToString ();
		speedTxt.text        = nbrSpeed.ToString ();
	}

	/// <summary>
	/// Fires when stock is above 0 or challenge mode is on, and the shield is unused since the last
	/// reset. A press on a used shield does nothing; a press with no stock outside challenge opens
	/// the shop panel at index 0.
	/// </summary>
	public void ActivateShield ()
	{
		// Si on a des boost et que le bouclier n'est pas activé
		if((nbrShield > 0 || settings.challenge) && !shieldActivated){
			//Le particul system va à la position du joueur
			particlesTransform.position = transformPlayer.position + new Vector3(0, 0.21f, 0);
			particleActivateBoost.Play();			
			shieldActivated = true;
			shieldScript.ActiveShield();
			HideArrow();
			// Saved immediately, so the arrow stops once 9 uses are stored even if the game quits.
			if (settings.challenge) {
				useBoostChallenge ++;
				PlayerPrefs.SetInt ("useBoostChallenge", useBoostChallenge);
			}
			iconShield.material = greyMaterial;
			background_shield.material = greyMaterial;

			// Spends through settings and then pulls the count back; for example MyShield 1
			// becomes 0 and the plus badge appears.
			if (!settings.challenge) {
				settings.MyShield = settings.MyShield - 1;
				shieldTxt.text = nbrShield.ToString ();
				RefreshValue ();
			}
		}else{ // S'il n'a pas de boosts on montre le panel d'achat
			if (nbrShield <= 0 && !settings.challenge) {
				panelBoost.Show (0);
			}
		}
	}

	/// <summary>
	/// Same rules as ActivateShield, with speed stock, the speed lock and shop panel index 2.
	/// </summary>
	public void ActivateSpeed (){
		// Si on a des boost et que la vitesse n'est pas activée
		if((nbrSpeed > 0 || settings.challenge) && !speeddActivated){
			//Le particul system va à la position du joueur
			particlesTransform.position = transformPlayer.position + new Vector3(0, 0.21f, 0);
			particleActivateBoost.Play();	
			speeddActivated = true;
			playerController.SpeedBoost();
			iconSpeed.material = greyMaterial;
			background_speed.material = greyMaterial;
			HideArrow();
			if (settings.challenge) {
				useBoostChallenge ++;
				PlayerPrefs.SetInt ("useBoostChallenge", useBoostChallenge);
			}
			if (!settings.challenge) {
				settings.MySpeed = settings.MySpeed - 1;
				speedTxt.text = nbrSpeed.ToString ();
				RefreshValue ();
			}
		}else{ // S'il n'a pas de boosts on montre le panel d'achat
			if (nbrSpeed <= 0 && !settings.challenge) {
				panelBoost.Show (2);
			}
		}
	}

	/// <summary>
	/// Spends one sleep even when no enemy is hit. Each listed enemy draws Random.Range(0,100),
	/// which returns 0 to 99, and 33 of those values are below 33, so each has about a one-in-three
	/// chance; six active enemies give about two on average. This boost plays no particle effect.
	/// </summary>
	public void RemoveMonster (){
		// Si on a des boost et que le sommeil n'est pas activé
		if((nbrRemoveMonster > 0 || settings.challenge) && !monsterActivated){
			monsterActivated = true;
			int count = 0;
			for (int i = 0; i < Enemy.Length; i++) {
				// The random draw comes first, so one value is drawn for every entry, null ones
				// included.
				if(Random.Range(0,100)<33 && Enemy[i] && Enemy[i].activeInHierarchy){
					count++;
					// BroadcastMessage calls DisableEnemy on the enemy and all its children, and
					// logs an error if no component there has it.
					Enemy[i].BroadcastMessage("DisableEnemy");
				}
			}
			HideArrow();
			if (settings.challenge) {
				useBoostChallenge ++;
				PlayerPrefs.SetInt ("useBoostChallenge", useBoostChallenge);
			}
			GORemovedMonster.Play("missionsCompleted");
			TextRemovedMonster.text = count + " " + LanguageScript.get_string(31);
			iconSleep.material = greyMaterial;
			background_sleep.material = greyMaterial;
			if (!settings.challenge) {
				settings.MySleep = settings.MySleep - 1;
				monsterTxt.text = nbrRemoveMonster.ToString ();
				RefreshValue ();
			}
		}else{ // S'il n'a pas de boosts on montre le panel d'achat
			if (nbrRemoveMonster <= 0 && !settings.challenge) {
				// Shop panel index 1 matches the sleep button's array slot.
				panelBoost.Show (1);
			}
		}
	}

	/// <summary>
	/// Sends EnableEnemy to every active enemy, including ones that were never put to sleep.
	/// </summary>
	public void EnableMonster(){
		for (int i = 0; i < Enemy.Length; i++) {
			if(Enemy[i] && Enemy[i].activeInHierarchy){
				Enemy[i].BroadcastMessage("EnableEnemy");
			}
		}
	}
	/// <summary>
	/// Stops a pending LatePop so the buttons can't become clickable after being hidden; stopping
	/// by name works because ResetBoost starts it by name.
	/// </summary>
	public void HideBoost(){
		StopCoroutine ("LatePop");
		buttonShield.interactable=false;
		buttonSleep.interactable=false;
		buttonSpeed.interactable=false;
		HideArrow();
		icon_interrogation.enabled=false;
	}

	/// <summary>
	/// Waits 1 s after a reset, then enables shield, sleep and speed 0.2 s apart and finally the
	/// help icon, about 1.6 s in all.
	/// </summary>
	IEnumerator LatePop(){
		yield return new WaitForSeconds (1f);
		buttonShield.interactable=true;
		buttonAnim[0].Play ("popUpButton");
		yield return new WaitForSeconds (0.2f);
		buttonSleep.interactable=true;
		buttonAnim[1].Play ("popUpButton");
		yield return new WaitForSeconds (0.2f);
		buttonSpeed.interactable=true;
		buttonAnim[2].Play ("popUpButton");
		yield return new WaitForSeconds (0.2f);
		icon_interrogation.enabled=true;
		if (settings.challenge && PlayerPrefs.GetInt("useBoostChallenge",0)<9) {
			ShowArrow();
		}
		// The counter is raised before LatePop starts, so the first reset checks 1 and the arrow
		// first appears after the second reset.
		if (countDeathLevel == 2||countDeathLevel == 4||countDeathLevel == 7||countDeathLevel == 10||countDeathLevel == 15) {
			ShowArrow();
		}
	}


	public void ShowFromTuto(){
		StartCoroutine ("tutoPop");
	}

	/// <summary>
	/// Like LatePop but with no initial delay, and HideBoost can't stop it.
	/// </summary>
	IEnumerator tutoPop(){
		buttonShield.interactable=true;
		buttonAnim[0].Play ("tutoPop");
		yield return new WaitForSeconds (0.2f);
		buttonSleep.interactable=true;
		buttonAnim[1].Play ("tutoPop");
		yield return new WaitForSeconds (0.2f);
		buttonSpeed.interactable=true;
		buttonAnim[2].Play ("tutoPop");
		yield return new WaitForSeconds (0.2f);
		if (settings.challenge) {
			ShowArrow();
		}
	}

	public void ShowBoost(){
		buttonShield.interactable=true;
		buttonAnim [0].Play ("Normal");
		buttonSleep.interactable=true;
		buttonAnim [1].Play ("Normal");
		buttonSpeed.interactable=true;
		buttonAnim [2].Play ("Normal");
	}


	/// <summary>
	/// Setting a material to null puts back the Image's default, which undoes the grey set on use.
	/// </summary>
	public void ResetBoost(){
		countDeathLevel++;
		monsterActivated              = false     ;
		speeddActivated               = false     ;
		shieldActivated               = false     ;
		iconShield.material           = null      ;
		iconSleep.material            = null      ;
		iconSpeed.material            = null      ;
		background_shield.material    = null      ;
		background_sleep.material     = null      ;
		background_speed.material     = null      ;
		StartCoroutine("LatePop");
		EnableMonster();
	}

	void HideArrow (){
		arrowHelpAnim.Play ("arrowTutoHide");
	}

	void ShowArrow (){
		arrowHelpAnim.Play ("arrowForceUse");
	}
}
