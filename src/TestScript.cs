/*
 * Debug helper that draws a line from this object to the test transform every frame, in yellow or
 * red.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {
    public Transform test;
    public SphereCollider my_collider;

	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Example: radius 1 and own height 2 give yellow whenever test is above 1.8, otherwise
        // red.
        if(test.position.y + (my_collider.radius/5f) > transform.position.y)
        {
            Debug.DrawLine(transform.position, test.position, Color.yellow);
        }else
        {
            Debug.DrawLine(transform.position, test.position, Color.red);
        }
	}
}
