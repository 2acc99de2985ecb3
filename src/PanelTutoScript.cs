/*
 * Runs a first-play tutorial as a state machine: welcome, joystick, jump, well, done. NextStep
 * schedules Late three seconds later. Late advances the step, swaps the prompt text and hint
 * object, and hooks the joystick move or jump touch event so that the player's input calls
 * NextStep again. When "tutoFinish" is 1, the panel deactivates itself in Awake; on level 1 it
 * also hides the tutorial objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTutoScript : MonoBehaviour
{
	public enum steps
	{
		welcome,
		joystick,
		jump,
		well,
		done
	}

	public GameObject 			mainGO;
	public ETCJoystick			joystick;
	public ETCTouchPad 			jump;
	public Text 				valueText;
	public GameObject[]			value;
	public GameObject 			BD;
	public AudioSource 			musicGame;
	public GameObject 			boostButton;
	public GameObject[] 		bernards;
	
	Animator 					myAnim;
	bool 						joystickStep;
	bool 						jumpStep;

	public steps 				currSteps;

	// ====================================================
	// INIT
	// ====================================================
	void Awake ()
	{
		if(PlayerPrefs.GetInt ("tutoFinish", 0) == 1)
		{
			if(LevelDataScript.idlevel == 1)
			{
				for(int i = 0; i < bernards.Length; i++)
				{
					bernards[i].SetActive (false);
				}
				GameObject.Find("TutoArea").SetActive (false);
			}
			gameObject.SetActive (false);
			return;
		}
		Screen.sleepTimeout 		= SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
		boostButton.SetActive (false);
		valueText.text 				= LanguageScript.get_string (99);
		myAnim 						= mainGO.GetComponent<Animator> ();
		BD.SetActive (true);
		musicGame.Stop ();
	}
	
	// ====================================================
	void Start ()
	{
		// Runs the draw only once, because "ABTEST" is set to 1 immediately. Random.Range with
		// ints excludes 1000, so values 0 to 200 are 201 of 1000 outcomes, about 20.1%.
		if(PlayerPrefs.GetInt("ABTEST",0) == 0)
		{
			PlayerPrefs.SetInt("ABTEST",1);
			if(Random.Range(0,1000) <= 200)
			{
				PlayerPrefs.SetInt("CHOOSEN",1);
				ABScript.instance.choosen = true;
			}
		}
	}
	
	// ====================================================
	public void NextStep ()
	{
		// onMove can fire repeatedly; these flags let only the first joystick move or jump touch
		// schedule a step, so Late is not queued many times.
		if(currSteps == steps.joystick && joystickStep) return;
		
		if(currSteps == steps.joystick && !joystickStep)
		{
			joystickStep = true;
		}

		if(currSteps == steps.jump && jumpStep) return;
		
		if(currSteps == steps.jump && !jumpStep)
		{
			jumpStep = true;
		}

		Invoke ("Late",3);
	}

	public void Late ()
	{
		if(currSteps == steps.welcome)
		{
			valueText.text = LanguageScript.get_string (100);
			joystick.onMove.AddListener(delegate 
			{
				NextStep();
			});
			currSteps = steps.joystick;
			myAnim.Play ("popUpPanelUpgrade",0,0);
			value [0].SetActive (true);
		}
		else if(currSteps == steps.joystick)
		{
			// Drops the joystick listener added in the welcome branch, so later moves no longer
			// call NextStep.
			joystick.onMove.RemoveAllListeners ();
			jump.onTouchStart.AddListener (delegate 
			{
				NextStep();
			});
			valueText.text = LanguageScript.get_string (101);
			currSteps = steps.jump;
			myAnim.Play ("popUpPanelUpgrade",0,0);
			value [0].SetActive (false);
			value [1].SetActive (true);
		}
		else if(currSteps == steps.jump)
		{
			jump.onTouchStart.RemoveAllListeners ();
			valueText.text = LanguageScript.get_string (107);
			currSteps = steps.well;
			myAnim.Play ("popUpPanelUpgrade",0,0);
			// The well step advances by itself: NextStep queues Late after another 3 seconds,
			// which moves to done and plays "moveTop".
			Invoke ("NextStep",3.2f);
			value [1].SetActive (false);
		}
		else if(currSteps == steps.well)
		{
			currSteps = steps.done;
			myAnim.Play ("moveTop",0,0);
		}
	}
}
