/*
 * Fills the Text on this object with a localized string by index, uppercased unless lower is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageReferenceScript : MonoBehaviour {

	public int reference;
	public bool lower;
	private Text label;

	void Awake(){
		label = GetComponent<Text> ();
		if(!lower)
			label.text=LanguageScript.get_string(reference).ToUpper();
		else
			label.text=LanguageScript.GetLowerString(reference);
	}
}
