/*
 * Fills a text label with the localized advice string picked by myAdvice, then sizes the label to
 * fit it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BernardScript : MonoBehaviour {

	public enum advice 
	{
		hello,
		tutoplane,
		tutotnt,
		tutonitro,
		twice,
		monster,
		wall,
		done,
	};
	public Text valueText;
	public advice myAdvice;
	// Use this for initialization

	void Awake() {
		// Each of the eight advice values has a branch below, and each branch picks a distinct
		// string id.
		string str = string.Empty;
		if (myAdvice == advice.twice) {
			str = LanguageScript.get_string (102); 
		} 

		if (myAdvice == advice.monster) {
			str = LanguageScript.get_string (103); 
		}

		if (myAdvice == advice.tutoplane) {
			str = LanguageScript.get_string (109); 
		}

		if (myAdvice == advice.tutotnt) {
			str = LanguageScript.get_string (110); 
		}

		if (myAdvice == advice.tutonitro) {
			str = LanguageScript.get_string (111); 
		}

		if (myAdvice == advice.wall) {
			str = LanguageScript.get_string (104); 
		} 

		if (myAdvice == advice.done) {
			str = LanguageScript.get_string (105); 
		} 

		if (myAdvice == advice.hello) {
			str = LanguageScript.get_string (106); 
		} 
		this.valueText.text = str;
		// Width grows by 34 units per character at a fixed height of 123, so a 10-character string
		// gets a 340 by 123 box.
		this.valueText.rectTransform.sizeDelta = new Vector2 (str.Length*34,123);
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
}
