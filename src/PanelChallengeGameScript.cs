/*
 * In a level played as a challenge, pops up the three target times that ChallengeReferenceScript
 * gives for the current level, each followed by a localized unit string; otherwise the panel stays
 * hidden until Show is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelChallengeGameScript : MonoBehaviour {


	public GameObject				mainGO;
	public Text[]					values;
	private Animator				myAnimator;
	private ChallengeReferenceScript challengeReference;
	private GameSettingsScript		settings;


	// ******************* INIT ******************** //


	void Awake () {
		myAnimator = mainGO.GetComponent<Animator>();
		challengeReference = GameObject.Find("MedalReference").GetComponent<ChallengeReferenceScript>();
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}


	void Start () {
		if (settings.challenge == true) {
			// Indices 0 to 2 of the timer array fill the three rows in order.
			values[0].text = challengeReference.GetTimer(LevelDataScript.idlevel)[0] + LanguageScript.GetLowerString(36);
			values[1].text = challengeReference.GetTimer(LevelDataScript.idlevel)[1] + LanguageScript.GetLowerString(36);
			values[2].text = challengeReference.GetTimer(LevelDataScript.idlevel)[2] + LanguageScript.GetLowerString(36);
			Show();
		}
	}


	// ******************* FUNCTIONS ******************** //


	public void Show() {
		myAnimator.Play("popUpPanelUpgrade", 0, 0f);
		mainGO.SetActive(true);
	}


	public void Close() {
		mainGO.SetActive(false);
	}
}
