/*
 * Settings panel with three toggles (frame rate, sound, notifications). Each setting is stored in
 * PlayerPrefs, applied on Awake and flipped by its button method, which updates the label, the
 * toggle color and the stored value together. Refresh chooses which of the adsElement objects are
 * shown from a stored flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
	private void Awake()
	{
		// The stored values are inverted: 30fps holds 0 when 30 fps is chosen, and mute holds 0
		// when sound is off. A missing key reads as 1, which means 60 fps and sound on.
		if (PlayerPrefs.GetInt("30fps", 1) == 0)
		{
			Application.targetFrameRate = 30;
			this.toggleFps.color = Color.white;
			// Localized string 85 labels the 30 fps, sound-on and notifications-on states, and 86
			// labels the opposite states.
			this.textBattery.text = LanguageScript.get_string(85);
			this.is30fps = true;
		}
		else
		{
			this.is30fps = false;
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
			// While AudioListener.pause is true, all audio playback is paused.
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
		// Notifications default to on when the key is missing.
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

	private void Start()
	{
		this.Refresh();
	}

	public void Refresh()
	{
		// A stored value of 42 shows only element 1 and hides 0 and 2; any other value shows 0,
		// hides 1 and leaves element 2 as it was. The first branch needs at least three entries.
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

	public void ShowAchievements()
	{
	}

	/// <summary>
	/// Each toggle writes the same encoding that Awake reads, so the choice is restored on the next
	/// launch.
	/// </summary>
	public void ToggleFps()
	{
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

	public void Rate()
	{
	}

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

	public void OpenPrivacy()
	{
		Application.OpenURL("http://velvador.com/privacy_policy.html");
	}

	public Image toggleFps;

	public Image toggleSound;

	public Image toggleNotif;

	public Text textSounds;

	public Text textBattery;

	public Text textNotif;

	public GameObject[] adsElement;

	public Color redColor;

	private bool is30fps;

	private bool isMute;

	private bool notifications = true;
}
