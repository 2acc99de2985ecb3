/*
 * Trigger for one secret area: the first time the player enters it, the area's flag is set and the
 * shared count of found areas rises, capped at 2. The count is a static shared by every trigger in
 * the scene; it is loaded from prefs in each Awake and written back after each entry, and the
 * message stays visible for 3 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Secret area trigger. The count of found areas per level is stored under "SecretLevel" plus
/// level, and each area has its own flag keyed with "_" and value appended.
/// </summary>
public class SecretAreaTriggerScript : MonoBehaviour
{
	private void Awake()
	{
		this.levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
		this.SecretUI = this.secretGO.GetComponent<Text>();
		SecretAreaTriggerScript.nbrSecretDiscover = PlayerPrefs.GetInt("SecretLevel" + this.levelData.level, 0);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		// Only the Player-tagged collider named Voulpy counts, and once limits each trigger to one
		// activation per scene load.
		if (other.tag == "Player" && other.name == "Voulpy" && !this.once)
		{
			this.once = true;
			// An area already flagged in an earlier run does not raise the count again, but the
			// message and FindSecretArea still run.
			if (SecretAreaTriggerScript.nbrSecretDiscover != 2 && PlayerPrefs.GetInt("SecretLevel" + this.levelData.level + "_" + this.value, 0) == 0)
			{
				SecretAreaTriggerScript.nbrSecretDiscover++;
				PlayerPrefs.SetInt("SecretLevel" + this.levelData.level + "_" + this.value, 1);
			}
			this.SecretUI.text = (LanguageScript.get_string(29) + " " + SecretAreaTriggerScript.nbrSecretDiscover + "/2").ToUpper();
			this.levelData.FindSecretArea();
			// Reaching the cap of 2 calls FindSecretArea a second time; this also happens on every
			// entry once both areas were already found.
			if (SecretAreaTriggerScript.nbrSecretDiscover == 2)
			{
				this.levelData.FindSecretArea();
			}
			this.secretGO.SetActive(true);
			base.Invoke("HideSecretGO", 3f);
			PlayerPrefs.SetInt("SecretLevel" + this.levelData.level, SecretAreaTriggerScript.nbrSecretDiscover);
		}
	}

	private void HideSecretGO()
	{
		this.secretGO.SetActive(false);
	}

	public GameObject secretGO;

	public int value;

	private bool once;

	private LevelDataScript levelData;

	private Text SecretUI;

	private static int nbrSecretDiscover;
}
