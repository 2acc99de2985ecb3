/*
 * On Android, calls the static GetReferrer method on a Java receiver class, then reads its static
 * myReferrer string and shows it in the test Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecondTestScript : MonoBehaviour
{
	private void Start()
	{
		new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("velvador.mylibrary.MyReceiver");
		androidJavaClass.CallStatic("GetReferrer", new object[0]);
		this.test.text = androidJavaClass.GetStatic<string>("myReferrer") + string.Empty;
	}

	private void Update()
	{
	}

	public Text test;
}
