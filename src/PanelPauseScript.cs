using UnityEngine;

/// <summary>
/// Pause panel of a level.
/// </summary>
public class PanelPauseScript : MonoBehaviour {
}
