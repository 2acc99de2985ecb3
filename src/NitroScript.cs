/*
 * Runs a timed nitro boost on the player. GetNitro refills the remaining time to the bonus
 * duration and shows the slider and particles. UseNitro and StopUsingNitro bracket each period of
 * use, and stopping subtracts the elapsed real time from the remainder. While nitro is in use,
 * FixedUpdate drains the slider. Once the time is spent it calls RemoveNitro, which notifies
 * LevelData and PlayerController and hides the effects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Nitro Controller
/// </summary>
public class NitroScript : MonoBehaviour {

	public GameObject nitroGO;
	public Slider nitroSlider;
	public GameObject canvasSlider;
	public ParticleSystem redPiment;
	ParticleSystem.EmissionModule redEmit;
	public ParticleSystem redPimentsmall;
	ParticleSystem.EmissionModule redEmitsmall;
	LevelDataScript levelData;
	PlayerController playerController;

	private bool useNitro;
	private float startTime;
	float currTimeNitro;
	float maxTimeNitro;
	ActivateBonusScript activateBonusScript;
	RectTransform canvasTransform;
	BonusSettingsScript bonusSettings;
	float speed;

	void Awake(){
		maxTimeNitro=1.3f;
		if (GameObject.Find("LevelData")){
			levelData=GameObject.Find("LevelData").GetComponent<LevelDataScript>();
		}
		
		playerController=gameObject.GetComponent<PlayerController>();
		canvasTransform=canvasSlider.GetComponent<RectTransform>();
		bonusSettings=GameObject.Find("BonusSettings").GetComponent<BonusSettingsScript>();
		if (GameObject.Find("BonusNitro")){
			activateBonusScript=GameObject.Find("BonusNitro").GetComponentInChildren<ActivateBonusScript>();	
		}
			

		redEmit=redPiment.emission;
		redEmitsmall=redPimentsmall.emission;
		// Replaces the initial 1.3 with the configured nitro duration, so BonusSettings must exist
		// at Awake.
		maxTimeNitro=bonusSettings.GetCurrDuration(BonusSettingsScript.bonus.nitro);
		speed=25f;		
	}
	
	public void GetNitro(){
		currTimeNitro=maxTimeNitro;
		nitroSlider.maxValue=1;
		nitroSlider.value=1;
		redEmit.enabled=true;
		redEmitsmall.enabled=true;
		canvasTransform.localPosition=new Vector3(0,-.89f,0);
		
		canvasSlider.SetActive(true);
	}

	public void Reset(){
		if (activateBonusScript){
			activateBonusScript.Reset();	
		}
			
		nitroSlider.value=nitroSlider.maxValue;
	}

	public void UseNitro(){
		// The clock starts only on the first call of a usage period, so repeated UseNitro calls do
		// not reset it.
		if (!useNitro){			
			startTime=Time.realtimeSinceStartup;						
		}
		useNitro=true;						
	}

	public void StopUsingNitro(){
		if (useNitro){	
			// For example, a remainder of 1.5 used for 0.4 seconds leaves 1.1.
			currTimeNitro-=Time.realtimeSinceStartup-startTime;
			useNitro=false;
		}					
	}

	public void RemoveNitro(){
		levelData.RemoveNitro();
		playerController.StopUsingNitro();		
		redEmit.enabled=false;
		redEmitsmall.enabled=false;
		canvasSlider.SetActive(false);
	}

	public float GetSpeed(){
		// With speed fixed at 25, this returns 2.5.
		return (speed/10f);
	}
	
	void FixedUpdate () {		
		if (useNitro){
			float dt=Time.realtimeSinceStartup-startTime;
			if (dt<currTimeNitro){
				// Slider shows the fraction left: with a maximum of 2, a remainder of 1.5 and dt
				// of 0.5, the value is 0.75 - 0.25 = 0.5.
				nitroSlider.value=(currTimeNitro/maxTimeNitro)-(dt/maxTimeNitro);				
			}
			else{
				RemoveNitro();				
				canvasSlider.SetActive(false);
			}
		}
	}
}
