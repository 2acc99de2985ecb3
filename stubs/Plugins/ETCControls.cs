// Stand-in for the Easy Touch Controls plug-in's ETCJoystick and ETCTouchPad (not the plug-in): the
// on-screen controls as MonoBehaviours holding their events; the host raises them.
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
	public class OnMoveHandler : UnityEvent<Vector2> { }
	public class OnMoveEndHandler : UnityEvent { }

	public OnMoveHandler onMove = new OnMoveHandler();
	public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
}

public class ETCTouchPad : MonoBehaviour
{
	public class OnTouchStartHandler : UnityEvent { }
	public class OnTouchUpHandler : UnityEvent { }

	public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();
	public OnTouchUpHandler onTouchUp = new OnTouchUpHandler();
}
