/*
 * Drags a joystick's background toward its thumb when the thumb strays far enough, and animates a
 * separate fake joystick graphic back to its starting position after ComeBackSmooth is called.
 * Distances are measured against a limit derived from screen width. NewPos receives every move
 * from the joystick's onMove event.
 */
using UnityEngine;
using UnityEngine.UI;

public class FollowThumScript : MonoBehaviour {

    public ETCJoystick joystick;
    public RectTransform rectThumb;
    public RectTransform rectBack;
    public RectTransform fakeJoystick;
    private Vector3 savThumb;
    private float maxValue;
    private bool smoothFake;
    private float animationTime;
    private Vector3 savPosFake;


    void Awake()
    {
        // Distances are compared as a fraction of this screen-width-based limit.
        maxValue = Screen.width/4.57f;
        joystick = GetComponentInChildren<ETCJoystick>();
    }
	void Start () {
        savPosFake = fakeJoystick.position;
        // Start must run after Awake has found the child joystick, or the listener has no target.
        joystick.onMove.AddListener(NewPos);
    }
	
	// Update is called once per frame
	void Update () {
        if (smoothFake)
        {
            animationTime += Time.deltaTime * 1f;
            // Lerp starts from the current position, and its factor grows by deltaTime each frame.
            // At 60 fps it is about 0.017 on the first frame and reaches 1 after about one second,
            // which snaps the graphic to the target.
            fakeJoystick.position = Vector3.Lerp(fakeJoystick.position, savPosFake, animationTime);
            if ((fakeJoystick.position - savPosFake).magnitude < 0.1f)
                smoothFake = false;

        }
	}
    public void NewPos(Vector2 posThum)
    {
        float distanceBTW = (rectThumb.position - rectBack.position).magnitude;
        smoothFake = false;
        // The background only follows once the thumb is at least 0.3 of maxValue away from it.
        if (normalizedMe(distanceBTW) >= 0.3f)
        {
            // Saving and restoring the thumb's position undoes any shift the background move
            // caused to it.
            savThumb = rectThumb.position;
            rectBack.position = Vector3.Lerp(rectBack.position, rectThumb.position, Time.deltaTime * 5);
            rectThumb.position = savThumb;
        }
    }
    public void ComeBackSmooth()
    {
        smoothFake = true;
        animationTime = 0;
        fakeJoystick.position = rectBack.position;
    }

    float normalizedMe(float tmp)
    {
        return tmp / maxValue;
    }
}
