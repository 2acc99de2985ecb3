/*
 * Enlarges both joystick and thumb pairs on Android devices whose screen diagonal exceeds 6.5
 * inches.
 */
using UnityEngine;

public class JoystickSizeScript : MonoBehaviour {

	public RectTransform joystick;
	public RectTransform thumb;

	public RectTransform fjoystick;
	public RectTransform fthumb;


	// Use this for initialization
	void Start () {

		if(Application.platform == RuntimePlatform.Android && DeviceDiagonalSizeInInches() > 6.5f){
			joystick.sizeDelta=new Vector2(190, 190);
			thumb.sizeDelta=new Vector2(80, 80);
			fjoystick.sizeDelta=new Vector2(190, 190);
			fthumb.sizeDelta=new Vector2(70, 70);
		}


	}

	public static float DeviceDiagonalSizeInInches ()
	{
		float screenWidth = Screen.width / Screen.dpi;
		float screenHeight = Screen.height / Screen.dpi;

		// For 1080 by 1920 pixels at 320 dpi, the sides are 3.375 and 6 inches and the diagonal is
		// about 6.88, so the larger sizes apply.
		float diagonalInches = Mathf.Sqrt (Mathf.Pow (screenWidth, 2) + Mathf.Pow (screenHeight, 2));
		Debug.Log("Getting device inches: " +diagonalInches);
		return diagonalInches;
	}



}
