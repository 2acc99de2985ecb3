/*
 * Counts calls to ActionEvent and, once actionRequired have arrived, waits delai seconds, then
 * plays the portal clip at the main camera, activates rewards and plays the playAnim state.
 */
using UnityEngine;

public class EventLevelScript : MonoBehaviour {

    public GameObject rewards;
    public int actionRequired = 3;
    public int delai;
    public AudioClip clipPortal;
    public Animator myAnim;
    public string playAnim;
    private int actionReceived;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ActionEvent()
    {
        actionReceived += 1;

        // Every call at or past the threshold schedules another ReactionEvent; with actionRequired
        // 3, the third and fourth calls each schedule one.
        if (actionReceived >= actionRequired)
            Invoke("ReactionEvent", delai);
    }
	public void ReactionEvent()
	{
		AudioSource.PlayClipAtPoint(clipPortal,Camera.main.transform.position,0.5f);
		if (rewards)
			rewards.SetActive(true);
		if (myAnim)
			myAnim.Play(playAnim);
	}
}
