using UnityEngine;

/// <summary>
/// Activates go once, time seconds after Start.
/// </summary>
public class LateActivateScript : MonoBehaviour {
	public GameObject go;
	public float time;
	// Use this for initialization
	void Start () {
		// Invoke is cancelled if this object is destroyed first, in which case go is never
		// activated.
		Invoke ("LateActivateItem", time);
	}

	void LateActivateItem(){
		go.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
	
	}


}
