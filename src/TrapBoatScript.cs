/*
 * Applies the inspector speed to the animator once, in Awake; later edits to speed are not picked
 * up.
 */
using UnityEngine;

public class TrapBoatScript : MonoBehaviour
{
    public float speed = 1f;

    Animator myAnimator;

	void Awake () 
    {
        myAnimator = GetComponent<Animator>();

        myAnimator.speed = speed;
	}
	
	void Start () 
    {
	}
	
	void Update () 
    {
	}
}
