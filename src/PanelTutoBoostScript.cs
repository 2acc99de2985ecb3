/*
 * Shows a boost tutorial popup on level 2 until Close stores 1 under the PlayerPrefs key
 * "tutolevel2". Close also asks the boost object to show itself. The LevelData and Boost objects
 * are looked up by name in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTutoBoostScript : MonoBehaviour
{
	public GameObject 			mainGO;

	Animator 					myAnimator;
	LevelDataScript				levelData;
	BoostScript 				boostScript;

	// ====================================================
	// INIT
	// ====================================================
	void Awake ()
	{
		myAnimator 				= mainGO.GetComponent<Animator> ();
		levelData 				= GameObject.Find("LevelData").GetComponent<LevelDataScript>();
		boostScript 			= GameObject.Find ("Boost").GetComponent<BoostScript> ();
	}
	
	// ====================================================
	void Start ()
	{
		// GetInt returns 0 when the key is absent, so the popup appears on first play of level 2.
		if(levelData.level == 2 && PlayerPrefs.GetInt("tutolevel2") == 0)
		{
			Show ();
		}
	}
	
	// ====================================================
	// METHODES
	// ====================================================
	public void Show ()
	{
		// Restarts the pop-up animation at time 0 before activating the panel.
		myAnimator.Play ("popUpPanelUpgrade",0,0);
		mainGO.SetActive (true);
	}

	// ====================================================
	public void Close ()
	{
		PlayerPrefs.SetInt ("tutolevel2",1);
		boostScript.ShowFromTuto ();
		mainGO.SetActive (false);
	}
}
