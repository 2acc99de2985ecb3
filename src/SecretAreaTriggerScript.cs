using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Secret area trigger. The count of found areas per level is stored under "SecretLevel" plus
/// level, and each area has its own flag keyed with "_" and value appended.
/// </summary>
public class SecretAreaTriggerScript : MonoBehaviour
{
	// Token: 0x060002A1 RID: 673 RVA: 0x00002645 File Offset: 0x00000845
	private void Awake()
	{
		this.levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
		this.SecretUI = this.secretGO.GetComponent<Text>();
		// Static and shared by all triggers in the scene; every instance reloads the same stored
		// value in Awake.
		SecretAreaTriggerScript.nbrSecretDiscover = PlayerPrefs.GetInt("SecretLevel" + this.levelData.level, 0);
	}

	// Token: 0x060002A2 RID: 674 RVA: 0x00002682 File Offset: 0x00000882
	private void Start()
	{
	}

	// Token: 0x060002A3 RID: 675 RVA: 0x00002684 File Offset: 0x00000884
	private void Update()
	{
	}

	// Token: 0x060002A4 RID: 676 RVA: 0x00010ED4 File Offset: 0x0000F0D4
	private void OnTriggerEnter(Collider other)
	{
		// Only the object named Voulpy counts, and each trigger fires once per scene load.
		if (other.tag == "Player" && other.name == "Voulpy" && !this.once)
		{
			this.once = true;
			// The count is capped at 2 and an area already found in an earlier run is not counted
			// again.
			if (SecretAreaTriggerScript.nbrSecretDiscover != 2 && PlayerPrefs.GetInt("SecretLevel" + this.levelData.level + "_" + this.value, 0) == 0)
			{
				SecretAreaTriggerScript.nbrSecretDiscover++;
				PlayerPrefs.SetInt("SecretLevel" + this.levelData.level + "_" + this.value, 1);
			}
			this.SecretUI.text = (LanguageScript.get_string(29) + " " + SecretAreaTriggerScript.nbrSecretDiscover + "/2").ToUpper();
			// FindSecretArea is called on every entry, and a second time when the count reaches 2.
			this.levelData.FindSecretArea();
			if (SecretAreaTriggerScript.nbrSecretDiscover == 2)
			{
				this.levelData.FindSecretArea();
			}
			this.secretGO.SetActive(true);
			base.Invoke("HideSecretGO", 3f);
			PlayerPrefs.SetInt("SecretLevel" + this.levelData.level, SecretAreaTriggerScript.nbrSecretDiscover);
		}
	}

	// Token: 0x060002A5 RID: 677 RVA: 0x00002696 File Offset: 0x00000896
	private void HideSecretGO()
	{
		this.secretGO.SetActive(false);
	}

	// Token: 0x04000288 RID: 648
	public GameObject secretGO;

	// Token: 0x04000289 RID: 649
	public int value;

	// Token: 0x0400028A RID: 650
	private bool once;

	// Token: 0x0400028B RID: 651
	private LevelDataScript levelData;

	// Token: 0x0400028C RID: 652
	private Text SecretUI;

	// Token: 0x0400028D RID: 653
	private static int nbrSecretDiscover;
}
