/*
 * Gets the current Unity player activity through the Android Java bridge and passes it to a
 * "setActivity" call on whatever GetJavaObject returns.
 */
using UnityEngine;

public class AndroidDaldadorScript : MonoBehaviour {

	private bool result = false;
	AndroidJavaObject javaObj = null;
	// Use this for initialization

	void Start () {

	}

	AndroidJavaObject GetJavaObject()
	{
		return null;
	}

	void SetActivityInNativePlugin()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		GetJavaObject().Call("setActivity", jo);
	}

	void ShowTargetInfo() {
	}


}
