using UnityEngine;

/// <summary>
/// Gem shop panel; only shown and hidden, no purchase here.
/// </summary>
public class PanelGemsScript : MonoBehaviour {

	public GameObject					mainGO;

	void Start() {
		PanelManagerScript.OnEscape += Hide;
	}

	void OnDestroy() {
		PanelManagerScript.OnEscape -= Hide;
	}

	public void Show() {
		mainGO.SetActive(true);
	}

	public void Hide() {
		mainGO.SetActive(false);
	}
}
