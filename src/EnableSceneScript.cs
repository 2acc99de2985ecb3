using UnityEngine;

/// <summary>
/// Exposes object and prefab arrays and a disable flag to the inspector; its methods have empty
/// bodies.
/// </summary>
public class EnableSceneScript : MonoBehaviour {

    public GameObject[] element;
    public GameObject[] prefab;
    public bool disable;

    void Awake()
    {

    }
    public void EnableObject()
    {
    }
    public void DisableObject()
    {
    }

    // Use this for initialization
    public void Start () {
		
	}
}
