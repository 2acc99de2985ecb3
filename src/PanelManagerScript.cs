using UnityEngine;

/// <summary>
/// Raises OnEscape when the back key (Escape) is pressed; open panels subscribe to close.
/// </summary>
public class PanelManagerScript : MonoBehaviour {

	public delegate void EscapeAction();
	public static event EscapeAction OnEscape;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && OnEscape != null) {
			OnEscape();
		}
	}
}
