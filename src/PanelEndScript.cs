using UnityEngine;

/// <summary>
/// End panel of a level. medalRef is the medal of the run (3 gold, 2 silver, 1 bronze) set by
/// LevelDataScript.EndLevel; tuto marks the run that finished the tutorial.
/// </summary>
public class PanelEndScript : MonoBehaviour {

	public static int medalRef;
	public bool tuto;
}
