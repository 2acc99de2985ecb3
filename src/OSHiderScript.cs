/*
 * Shows the object when OS is Android and hides it when OS is iOS; amazon leaves it unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class OSHiderScript : MonoBehaviour {

	public enum visible{Android,iOS,amazon};
	public visible OS;
	// Use this for initialization
	void Start () {
		if (OS==visible.Android){
			gameObject.SetActive(true);
		}
		if (OS==visible.iOS){
			gameObject.SetActive(false);
		}
	}
}
