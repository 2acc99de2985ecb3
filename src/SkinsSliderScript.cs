using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress of a skin toward 10 copies, on the object holding the Slider.
/// </summary>
public class SkinsSliderScript : MonoBehaviour {

	public SkinsSettingsScript.Skins	currSkin;
	public Text							text;

	private Slider						mySlider;
	private SkinsSettingsScript			skinsSettings;

	void Awake() {
		mySlider = GetComponent<Slider>();
		skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
	}

	public void CheckValue() {
		int value = skinsSettings.GetValueSkins(currSkin);
		mySlider.maxValue = 10f;
		mySlider.value = value;
		text.text = value + "/10";
	}
}
