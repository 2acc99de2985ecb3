using UnityEngine;

// Regular 3d object, like plane, or quad, which always rotates to face camera

[RequireComponent(typeof(MeshFilter))] // Billboard plane has meshfilter required
public class CameraFacingBillboard : MonoBehaviour
{

	public Camera m_Camera;
	public bool reverse;

	Transform myTransform, cameraTransfom;

	void Awake(){
		// find main Camera
		if (m_Camera == null){
			m_Camera = Camera.main;
		}
		cameraTransfom=m_Camera.transform;

		//save transform component
		myTransform=transform;
	}
		
	/// <summary>
	/// Runs in LateUpdate so the facing uses the camera rotation after it has moved this frame.
	/// </summary>
	void LateUpdate()
	{
		// reverse turns the object to face the opposite way.
		if (m_Camera != null && !reverse) {
			myTransform.LookAt (myTransform.position + cameraTransfom.rotation * Vector3.back, cameraTransfom.rotation * Vector3.up);
		} else if (m_Camera != null) {
			myTransform.LookAt (myTransform.position - cameraTransfom.rotation * Vector3.back, cameraTransfom.rotation * Vector3.up);
		}
	}
}
