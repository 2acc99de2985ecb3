using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads a static string from an Android Java class and shows it; runs only where AndroidJavaClass
/// is backed by an Android runtime.
/// </summary>
public class SecondTestScript : MonoBehaviour
{
	// Token: 0x06000434 RID: 1076 RVA: 0x00015878 File Offset: 0x00013A78
	private void Start()
	{
		new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("velvador.mylibrary.MyReceiver");
		// GetReferrer must run before reading myReferrer, which it is expected to fill in.
		androidJavaClass.CallStatic("GetReferrer", new object[0]);
		this.test.text = androidJavaClass.GetStatic<string>("myReferrer") + string.Empty;
	}

	// Token: 0x06000435 RID: 1077 RVA: 0x00002A92 File Offset: 0x00000C92
	private void Update()
	{
	}

	// Token: 0x04000408 RID: 1032
	public Text test;
}
