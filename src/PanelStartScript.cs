/*
 * Closes the start panel by playing its "PanelStartGoOut" animation on the assigned Animator;
 * Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelStartScript : MonoBehaviour
{
	public Animator 	goPanel;

	// ====================================================
	// INIT
	// ====================================================
	void Start ()
	{
		
	}
	
	// ====================================================
	void Update ()
	{
		
	}
	
	// ====================================================
	// METHODES
	// ====================================================
	public void ClosePanel ()
	{
		goPanel.Play("PanelStartGoOut");
	}
}
