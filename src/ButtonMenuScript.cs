/*
 * Tab button: Show cross-fades to the pop animation with background color[1], and Reset returns to
 * idle with color[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMenuScript : MonoBehaviour {

	public Image background;
	public Color[] color;
	private Animator myAnimator;
	private Vector3 posIcon, posText;

	void Awake(){
		myAnimator = GetComponent<Animator>();
	}
	// Use this for initialization
	void Start () {
	     


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Show(){
		myAnimator.CrossFade("buttonOngletPop", 0.2f);
		background.color = color [1];
	}

	public void Reset(){
		// Only the cross-fade depends on the component being enabled; the color reset always runs.
		if(this.enabled)
		myAnimator.CrossFade("buttonOngletIdle", 0.2f);
		background.color = color [0];
	}
}
