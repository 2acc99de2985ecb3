using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings panel for frame rate, sound and notifications, all stored in PlayerPrefs.
/// </summary>
public class SettingsScript : MonoBehaviour
{
	// Token: 0x06000562 RID: 1378 RVA: 0x00019740 File Offset: 0x00017940
	private void Awake()
	{
		// Stored values are inverted: 0 means 30 fps, 1 (default) means 60 fps; "mute" likewise
		// uses 0 for muted.
		if (PlayerPrefs.GetInt("30fps", 1) == 0)
		{
			Application.targetFrameRate = 30;
			this.toggleFps.color = Color.white;
			this.textBattery.text = LanguageScript.get_string(85);
			this.is30fps = true;
		}
		else
		{
			this.is30fps = false;
			// Only this branch checks toggleFps for null; the other branches and the toggle
			// methods assume it is assigned.
			if (this.toggleFps)
			{
				this.toggleFps.color = this.redColor;
			}
			this.textBattery.text = LanguageScript.get_string(86);
			Application.targetFrameRate = 60;
		}
		if (PlayerPrefs.GetInt("mute", 1) == 0)
		{
			this.toggleSound.color = this.redColor;
			this.isMute = true;
			this.textSounds.text = LanguageScript.get_string(86);
			// Pausing the AudioListener silences all audio globally, not just this panel.
			AudioListener.pause = true;
		}
		else
		{
			this.isMute = false;
			if (this.toggleSound)
			{
				this.toggleSound.color = Color.white;
			}
			this.textSounds.text = LanguageScript.get_string(85);
			AudioListener.pause = false;
		}
		// Unlike the others, notifSetting uses 1 for on; the early return skips nothing but the
		// off branch.
		if (PlayerPrefs.GetInt("notifSetting", 1) == 1)
		{
			this.notifications = true;
			this.textNotif.text = LanguageScript.get_string(85);
			this.toggleNotif.color = Color.white;
			return;
		}
		this.notifications = false;
		this.textNotif.text = LanguageScript.get_string(86);
		this.toggleNotif.color = this.redColor;
	}

	// Token: 0x06000563 RID: 1379 RVA: 0x00002E2C File Offset: 0x0000102C
	private void Start()
	{
		this.Refresh();
	}

	// Token: 0x06000564 RID: 1380 RVA: 0x000198D8 File Offset: 0x00017AD8
	public void Refresh()
	{
		// Stored value 42 hides the first and third ad elements and shows the second; otherwise
		// the third is left as it is.
		if (PlayerPrefs.GetInt("deviceSystemXY", 0) == 42)
		{
			this.adsElement[0].SetActive(false);
			this.adsElement[1].SetActive(true);
			this.adsElement[2].SetActive(false);
			return;
		}
		this.adsElement[0].SetActive(true);
		this.adsElement[1].SetActive(false);
	}

	// Token: 0x06000565 RID: 1381 RVA: 0x00002E34 File Offset: 0x00001034
	public void ShowAchievements()
	{
	}

	// Token: 0x06000566 RID: 1382 RVA: 0x00019934 File Offset: 0x00017B34
	public void ToggleFps()
	{
		// Each toggle writes the new state at once, so Awake restores it on the next launch.
		if (!this.is30fps)
		{
			this.is30fps = true;
			this.toggleFps.color = Color.white;
			PlayerPrefs.SetInt("30fps", 0);
			Application.targetFrameRate = 30;
			this.textBattery.text = LanguageScript.get_string(85);
			return;
		}
		this.is30fps = false;
		this.toggleFps.color = this.redColor;
		PlayerPrefs.SetInt("30fps", 1);
		Application.targetFrameRate = 60;
		this.textBattery.text = LanguageScript.get_string(86);
	}

	// Token: 0x06000567 RID: 1383 RVA: 0x000199C8 File Offset: 0x00017BC8
	public void ToggleNotif()
	{
		if (!this.notifications)
		{
			this.notifications = true;
			this.textNotif.text = LanguageScript.get_string(85);
			this.toggleNotif.color = Color.white;
			PlayerPrefs.SetInt("notifSetting", 1);
			return;
		}
		this.notifications = false;
		this.textNotif.text = LanguageScript.get_string(86);
		this.toggleNotif.color = this.redColor;
		PlayerPrefs.SetInt("notifSetting", 0);
	}

	// Token: 0x06000568 RID: 1384 RVA: 0x00002E36 File Offset: 0x00001036
	public void Rate()
	{
	}

	// Token: 0x06000569 RID: 1385 RVA: 0x000101A4 File Offset: 0x0000E3A4
	public void ToggleSounds()
	{
		if (!this.isMute)
		{
			this.isMute = true;
			this.toggleSound.color = this.redColor;
			PlayerPrefs.SetInt("mute", 0);
			AudioListener.pause = true;
			this.textSounds.text = LanguageScript.get_string(86);
			return;
		}
		this.isMute = false;
		this.toggleSound.color = Color.white;
		PlayerPrefs.SetInt("mute", 1);
		AudioListener.pause = false;
		this.textSounds.text = LanguageScript.get_string(85);
	}

	// Token: 0x0600056A RID: 1386 RVA: 0x00002E38 File Offset: 0x00001038
	public void OpenPrivacy()
	{
		Application.OpenURL("http://velvador.com/privacy_policy.html");
	}

	// Token: 0x040004E8 RID: 1256
	public Image toggleFps;

	// Token: 0x040004E9 RID: 1257
	public Image toggleSound;

	// Token: 0x040004EA RID: 1258
	public Image toggleNotif;

	// Token: 0x040004EB RID: 1259
	public Text textSounds;

	// Token: 0x040004EC RID: 1260
	public Text textBattery;

	// Token: 0x040004ED RID: 1261
	public Text textNotif;

	// Token: 0x040004EE RID: 1262
	public GameObject[] adsElement;

	// Token: 0x040004EF RID: 1263
	public Color redColor;

	// Token: 0x040004F0 RID: 1264
	private bool is30fps;

	// Token: 0x040004F1 RID: 1265
	private bool isMute;

	// Token: 0x040004F2 RID: 1266
	private bool notifications = true;
}
