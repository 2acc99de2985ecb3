/*
 * Moves a platform animation through a fixed sequence each time the player touches its trigger:
 * start, then three bases, then finish, cross-fading to one clip per step. After a touch, a ready
 * flag blocks further touches until PotelPush or the delayed LateReady sets it again. A reset
 * comes through the level data's multicast delegate. One second later the first clip restarts from
 * frame zero, the animator is disabled 0.1 s after that, the state goes back to start, and ready
 * returns after 2 s.
 */
using UnityEngine;

public class StopPlatformScript : MonoBehaviour {

    public Animator platformAnim;
    public LevelDataScript levelData;
    public string nameFirstAnim;
    public state currState;

    public bool ready = true;



	void Start ()
    {
        currState = state.start;

        levelData.myMultiDelegate += ResetAnim;
	}

	void Update () 
    {
	}

    public void ResetAnim()
    {
        Invoke("LateReset", 1);
    }

    void LateReset()
    {
        platformAnim.Play(nameFirstAnim, 0, 0);

        Invoke("LateDisabled", 0.1f);
        Invoke("LateReady", 2f);

        currState = state.start;
    }

    void LateDisabled()
    {
        platformAnim.enabled = false;
    }

    void LateReady()
    {
        ready = true;
    }

    public void StopAnim()
    {
    }

    public void PotelPush(int value)
    {
        ready = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!ready) return;

        print(other.gameObject.tag ?? "");
        if(other.gameObject.tag == "Player")
        {
            ready = false;
            // In the finish state a touch still clears ready but matches no branch, so the
            // platform stays put until a reset.
            if(currState == state.start)
            {
                currState = state.base1;

                platformAnim.enabled = true;

                platformAnim.CrossFade("firstBase7", 0.2f);
            }else if(currState == state.base1)
            {
                currState = state.base2;

                platformAnim.CrossFade("secondBase7", 0.2f);
            }else if(currState == state.base2)
            {
                currState = state.base3;

                platformAnim.CrossFade("thirdBase7", 0.2f);
            }else if(currState == state.base3)
            {
                currState = state.finish;

                platformAnim.CrossFade("lastBase7", 0.2f);
            }
        }
    }

    public enum state
    {
        start = 0,
        base1 = 1,
        base2 = 2,
        base3 = 3,
        finish = 4
    }
}
