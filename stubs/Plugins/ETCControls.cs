// Stand-in for the Easy Touch Controls plug-in's ETCJoystick and ETCTouchPad (not the plug-in): the
// on-screen controls as MonoBehaviours holding their events; the host raises them.
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
	public UnityEvent<Vector2> onMove = new UnityEvent<Vector2>();
	public UnityEvent onMoveEnd = new UnityEvent();
	public RectTransform thumb;

	// The plug-in's own part: its thumb sits under the finger (the drag, up to 120 px from where
	// the joystick rests, its parent) and comes back to the base's centre when let go.
	void Awake()
	{
		onMove.AddPersistentListener(v => thumb.position = transform.parent.position + new Vector3(v.x, v.y, 0f) * 120f);
		onMoveEnd.AddPersistentListener(() => thumb.localPosition = Vector3.zero);
	}
}

public class ETCTouchPad : MonoBehaviour
{
	public UnityEvent onTouchStart = new UnityEvent();
	public UnityEvent onTouchUp = new UnityEvent();
}
