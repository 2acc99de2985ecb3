/*
 * Converts a Text component's content to upper case once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForceUppercaseScript : MonoBehaviour
{
	void Awake () 
    {
		
	}
	void Start () 
    {
		Text myText = GetComponent<Text>();
		// Only the text present at Start is converted; later assignments keep their case.
		myText.text = myText.text.ToUpper();
	}
	void Update () 
    {
		
	}
}
