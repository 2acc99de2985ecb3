using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes its transform for a short time, then takes its offset back off.
/// </summary>
public class CameraShake : MonoBehaviour {

	private float duration = 0.3f;
	private float magnitude = 0.2f;

	public void ShakeCamera(){
		StopCoroutine("Shake");
		StartCoroutine("Shake");
	}

	/// <summary>
	/// Each frame the last offset is removed before a new one is added, so whatever else moves the
	/// transform meanwhile is kept.
	/// </summary>
	IEnumerator Shake(){
		Vector3 offset = Vector3.zero;
		float endTime = Time.time + duration;
		while (Time.time < endTime) {
			transform.localPosition -= offset;
			offset = new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), 0);
			transform.localPosition += offset;
			yield return null;
		}
		transform.localPosition -= offset;
	}
}
