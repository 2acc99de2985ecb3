/*
 * Runs a limited-use ground-smash bonus. GetGrounder arms it: it shows the TNT object and the
 * slider canvas and fills the slider. Each UseGrounder call spends one charge until RemoveBonus
 * disarms the bonus and calls levelData.RemoveGrounder. DamageAround shakes the camera, then kills
 * monsters and explodes boxes within a radius of this object, taken from the bonus settings.
 * CanUseGrounder reports canSmash, which GetGrounder sets and Reset or RemoveBonus clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrounderScript : MonoBehaviour {

	private int maxUse=3;
	public GameObject tntGO;
	private bool canSmash=true;
	float area=3.0f;
	public CameraShake cameraShake;
	public Slider grounderSlider;
	private int currUse;
	private LevelDataScript levelData;
	private ActivateBonusScript activateBonusScript;
	public GameObject canvasSlider;
	private RectTransform canvasTransform;
	private BonusSettingsScript bonusSettings;

	void Awake () {
		if(GameObject.Find("LevelData")){
			levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript> ();
		}

		if(GameObject.Find("Camera 3D")){
			cameraShake = GameObject.Find("Camera 3D").GetComponentInChildren<CameraShake> ();
		}

		if(GameObject.Find("BonusGrounder")){
			activateBonusScript=GameObject.Find ("BonusGrounder").GetComponentInChildren<ActivateBonusScript> ();

		}


		// Unlike the lookups above, this one is unguarded, so a scene without a BonusSettings
		// object fails here. The value read into area is the blast radius that both overlap
		// queries use.
		bonusSettings=GameObject.Find("BonusSettings").GetComponent<BonusSettingsScript>();
		canvasTransform = canvasSlider.GetComponent<RectTransform> ();
		maxUse=3;
		area=bonusSettings.GetCurrDuration (BonusSettingsScript.bonus.tnt);
	
	}

	// Use this for initialization
	void Start () {
	
	}

	public void Reset(){
		currUse = 0;
		canSmash=false;
		tntGO.SetActive (false);
		grounderSlider.value = maxUse - currUse;
		if (activateBonusScript)
			activateBonusScript.Reset ();
	}

	public void GetGrounder(){
		currUse = 0;
		canSmash=true;
		tntGO.SetActive (true);
		grounderSlider.maxValue=maxUse;
		grounderSlider.value=maxUse;
		canvasTransform.localPosition=new Vector3(0,-0.29f, 0);
		canvasSlider.SetActive (true);
	}

	public void UseGrounder(){
		currUse=currUse+1;
		grounderSlider.value = maxUse - currUse;
		// With maxUse 3 the slider reads 2, then 1, then 0, and the third call removes the bonus.
		if (currUse==maxUse) {
			
			RemoveBonus ();
		}
	}

	public void RemoveBonus(){
		// Does nothing unless the level data still marks the grounder as held.
		if (levelData.grounder) {
			canSmash = false;
			StopUsingGrounder ();
			tntGO.SetActive (false);
			levelData.RemoveGrounder ();
			canvasSlider.SetActive (false);
		}
	}

	public void DamageAround(){
		cameraShake.ShakeCamera ();
		ExplosionDamage (transform.position, area);
		ExplosionDecor (transform.position, area);
	}

	void ExplosionDamage(Vector3 center, float radius){
		Collider[] hitColliders = Physics.OverlapSphere (center, radius);
		for (int i = 0; i < hitColliders.Length; i++) {
			// Each matching collider is counted, so a monster with two colliders in range is
			// reported twice.
			if(hitColliders[i].GetComponent<CrabeScript>()){
				levelData.MonsterTNTDead();
				hitColliders[i].SendMessage("DieBonus");
			}
		}
	}

	void ExplosionDecor(Vector3 center, float radius){
		Collider[] hitColliders = Physics.OverlapSphere (center, radius);
		for (int i = 0; i < hitColliders.Length; i++) {
			if(hitColliders[i].GetComponent<BoxScript>()){
				hitColliders[i].SendMessage("Explode");
			}
		}
	}

	public void StopUsingGrounder(){

	}

	public bool CanUseGrounder(){
		return canSmash;
	}

	
}
