using UnityEngine;

/// <summary>
/// Turns on this object's Animator after a delay, unless the object is asleep by then.
/// </summary>
public class DelayAnimatorScript : MonoBehaviour
{
    public float time;
    public SleepScript sleepScript;
    private Animator myAnim;
    // Use this for initialization
    void Awake()
    {
        // Replaces any Inspector value with the SleepScript on this same object.
        sleepScript = GetComponent<SleepScript>();
        myAnim = GetComponent<Animator>();
    }

    void Start()
    {
        Invoke("DelayAnim",time);    
    }
	void DelayAnim()
	{
        // Checked when the timer fires, not when it is scheduled, so falling asleep during the
        // delay still blocks the animation.
        if (sleepScript.sleep) return;
        myAnim.enabled = true;			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
