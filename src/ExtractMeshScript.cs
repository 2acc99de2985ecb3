using UnityEngine;

/// <summary>
/// Moves this object's mesh renderers under another parent.
/// </summary>
public class ExtractMeshScript : MonoBehaviour {

    public GameObject target;
    public MeshRenderer[] allItem;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ExtractMesh()
    {
        // Includes a MeshRenderer on this object itself. The array is taken before reparenting, so
        // the loop still visits every renderer.
        allItem = transform.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < allItem.Length; i++)
            allItem[i].transform.parent = target.transform;
    }
}
