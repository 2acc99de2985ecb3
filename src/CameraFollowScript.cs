/*
 * Smoothly follows the player object from an offset. The x and z targets shift by offset_cam
 * according to the focus, or the platform mode when that is not none, and vertical speed depends
 * on whether the player is grounded or near the top or bottom of the screen. change_camera sets a
 * target rotation, a target height offset and whether depth is pinned near z_max, and Update eases
 * toward them each frame. ChangeCameraPosition jumps the camera and pauses Update for 0.1 s so
 * smoothing doesn't drag it back.
 */
using UnityEngine;
using System.Collections;

public class CameraFollowScript : MonoBehaviour
{
	public enum cam_modifier{
		front,
		side,
		_2d,
		slide
	}
	public enum plat_mod{
		none,
		right,
		left,
		up,
		down,
		front,
		back
	}

	public enum focus{
		middle,
		left,
		right,
		top,
		down,
		down_left,
		down_right,
		top_left,
		top_right
	}

	private Transform target;
	/// <summary>
	/// Used for x and z; smoothTime_y is overwritten each frame in Update with 0.4, 0.2 or 0.8
	/// before it is used.
	/// </summary>
	public float smoothTime = 0.3F;
	public float smoothTime_y = 1F;
	public bool follow_y = true;
	private CharacterController player_controller;
	private Camera my_camera;
	public bool zmax_enabled;

	/// <summary>
	/// SmoothDamp velocity state carried between frames; each axis keeps its own.
	/// </summary>
	private float xVelocity = 0.0F;
	private float yVelocity = 0.0F;
	private float zVelocity = 0.0F;
	private float z_max;
	private float offset_z_side;
	/// <summary>
	/// Player reference point passed to change_camera; pinned-depth mode offsets z by the player's
	/// movement since this point.
	/// </summary>
	private Vector3 save_last_pos_mod;
	private Quaternion from_rot, to_rot;
	/// <summary>
	/// Target that offset_y eases toward, set per mode in change_camera.
	/// </summary>
	private	float new_offset_y;
	public float speed_rot = 3;
	public float speed_rot_2d=3;
	public float offset_y = 9;
	public float offset_z = -11;
	public float offset_cam = 3;

	/// <summary>
	/// Places the camera rigidly at the player plus offsets, with no smoothing, rotation or
	/// offset_y easing.
	/// </summary>
	public  bool perfectFollow;
	public  bool forceRightFollow;

	/// <summary>
	/// While true, Update returns at once so a jump set by ChangeCameraPosition stays put.
	/// </summary>
	private bool tempStatic;
	/// <summary>
	/// Kept between frames, so an axis a branch doesn't recompute holds its last value.
	/// </summary>
	private float newPosition_x,newPosition_y,newPosition_z;
	[HideInInspector]
	public CameraFollowScript.focus curr_focus = CameraFollowScript.focus.middle;
	[HideInInspector]
	public CameraFollowScript.plat_mod curr_plat = CameraFollowScript.plat_mod.none;

	void Awake ()
	{
		my_camera = GetComponent<Camera>();
		// target and player_controller are set only when the player object is found.
		if(GameObject.Find("Voulpy")){
			target = GameObject.Find("Voulpy").transform;
		}
		// The target rotation starts as the current rotation, so nothing turns until change_camera
		// is called.
		from_rot=transform.rotation;
		to_rot = from_rot;
		new_offset_y = offset_y;
		if(GameObject.Find("Voulpy")){
			player_controller = GameObject.Find("Voulpy").GetComponent<CharacterController> ();
		}

	}

    /// <summary>
    /// Invoke clears tempStatic after 0.1 s, giving the camera a few frames at the new spot.
    /// </summary>
    public void ChangeCameraPosition(Vector3 newPosition)
    {
		transform.position = newPosition;
		tempStatic = true;
		Invoke ("CancelStatic", 0.1f);
    }

	private void CancelStatic(){
		tempStatic = false;
	}

	void Update ()
	{
		if(tempStatic){return;}
		// Viewport y runs from 0 at the bottom of the screen to 1 at the top.
		Vector3 target_2d = my_camera.WorldToViewportPoint(target.position);

		if (perfectFollow) {
			transform.position = new Vector3 (target.position.x, target.position.y + offset_y, target.position.z + offset_z);
		} else {

			// On the ground y follow is on with a 0.4 s smooth time; in the air it is faster near
			// the screen edges.
			if (player_controller.isGrounded) {
				follow_y = true;
				StopCoroutine ("stop_follow");
				smoothTime_y = 0.4f;
			} else {
				// For example, a jump putting the player at viewport y 0.95 switches y smoothing
				// to a quick 0.2 s.
				if (target_2d.y > 0.9f || target_2d.y < 0.2f) {
					follow_y = true;
					smoothTime_y = 0.2f;
				} else {
					smoothTime_y = 0.8f;
				}
			}

			var speed = player_controller.velocity.magnitude;
			if (curr_plat == CameraFollowScript.plat_mod.none) {
				// Below speed 3 the camera re-centres whatever the focus; this is also the only
				// focus branch that keeps x and z both centred.
				if (curr_focus == CameraFollowScript.focus.middle || speed < 3) {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z, ref zVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.top) {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						// With the defaults -11 and 3, the z target is -11 + 3 - 3 = -11, the same
						// depth as middle.
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z + offset_cam - 3, ref zVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.down) {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						// With the defaults, the z target sits at -11 - 3 = -14 from the player.
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z - offset_cam, ref zVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.down_left) {
					// Leads by half of offset_cam (1.5 with the default); with pinned depth it
					// leads by the full 3 instead and z is left to the pinned step.
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x - offset_cam / 2.0f, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z - offset_cam, ref zVelocity, smoothTime);
					} else {
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x - offset_cam, ref xVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.left) {
					// Side foci move z only when depth is not pinned, keeping the middle depth and
					// leading x by half of offset_cam.
					if (!zmax_enabled) {
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z, ref zVelocity, smoothTime);
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x - offset_cam / 2.0f, ref xVelocity, smoothTime);
					} else {
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x - offset_cam, ref xVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.down_right) {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam / 2.0f, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z - offset_cam, ref zVelocity, smoothTime);
					} else {
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam, ref xVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.right) {
					if (!zmax_enabled) {
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z, ref zVelocity, smoothTime);
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam / 2.0f, ref xVelocity, smoothTime);
					} else {
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam, ref xVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.top_left) {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x - offset_cam / 2.0f, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						// With the defaults the z target is -11 + 3 - 5 = -13.
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z + offset_cam - 5, ref zVelocity, smoothTime);
					} else {
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x - offset_cam, ref xVelocity, smoothTime);
					}
				} else if (curr_focus == CameraFollowScript.focus.top_right) {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam / 2.0f, ref xVelocity, smoothTime);
					if (!zmax_enabled) {
						newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z + offset_cam - 5, ref zVelocity, smoothTime);
					} else {
						newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam, ref xVelocity, smoothTime);
					}
				}
			} else if (curr_plat == CameraFollowScript.plat_mod.right) {
				// Right-platform mode frames like the right focus; any other non-none platform
				// mode leaves x and z at their last values.
				if (!zmax_enabled) {
					newPosition_z = Mathf.SmoothDamp (transform.position.z, target.position.z + offset_z, ref zVelocity, smoothTime);
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam / 2.0f, ref xVelocity, smoothTime);
				} else {
					newPosition_x = Mathf.SmoothDamp (transform.position.x, target.position.x + offset_cam, ref xVelocity, smoothTime);
				}
			}

			// With y follow off the camera keeps its last height.
			if (follow_y) {
				newPosition_y = Mathf.SmoothDamp (transform.position.y, target.position.y + offset_y, ref yVelocity, smoothTime_y);
			}

			// Overrides any z set above: the target is z_max plus 0.7 of the player's z change
			// since the reference, so 2 units beyond it gives z_max + 1.4.
			if (zmax_enabled) {
				var delta = target.position - save_last_pos_mod;
				offset_z_side = 0.7f * delta.z;
				newPosition_z = Mathf.SmoothDamp (transform.position.z, z_max + offset_z_side, ref zVelocity, smoothTime);
			}
			transform.position = new Vector3 (newPosition_x, newPosition_y, newPosition_z);
			// The slerp fraction is speed_rot times frame time, so the turn slows as it nears the
			// target rather than taking a fixed time.
			transform.rotation = Quaternion.Slerp (transform.rotation, to_rot, speed_rot * Time.deltaTime);

			// Eased height offset takes effect in the next frame's y target.
			offset_y = Mathf.Lerp (offset_y, new_offset_y, Time.deltaTime * speed_rot_2d);
		}
	}
	/// <summary>
	/// Turns y follow off 0.5 s after starting; grounded frames stop it by name.
	/// </summary>
	IEnumerator stop_follow ()
	{
		yield return new WaitForSeconds (0.5f);
		follow_y = false;
	}

	/// <summary>
	/// Side and slide tilt to 46 degrees and pin depth; front tilts to 30 degrees and frees depth;
	/// _2d faces straight ahead with fast height easing. Front leaves speed_rot_2d and z_max as
	/// they were.
	/// </summary>
	public void change_camera (CameraFollowScript.cam_modifier mod, float zmax,Vector3 pos_mod){
		save_last_pos_mod = pos_mod;

		if (mod == CameraFollowScript.cam_modifier.side) {
			speed_rot_2d = 1;
			new_offset_y = 11;
			zmax_enabled = true;
			z_max = zmax;
			from_rot = transform.rotation;
			to_rot = Quaternion.Euler(46,0,0);	

		} else if (mod == CameraFollowScript.cam_modifier.front) {
			new_offset_y = 8;
			zmax_enabled = false;
			from_rot = transform.rotation;
			to_rot = Quaternion.Euler(30,0,0);
		}else if (mod == CameraFollowScript.cam_modifier._2d) {
			speed_rot_2d = 12;
			new_offset_y = 3;
			zmax_enabled = true;
			z_max = zmax;
			from_rot = transform.rotation;
			to_rot = Quaternion.Euler(0,0,0);
		}else if (mod == CameraFollowScript.cam_modifier.slide) {
			speed_rot_2d = 1;
			new_offset_y = 4.46f;
			zmax_enabled = true;
			z_max = zmax;
			from_rot = transform.rotation;
			to_rot = Quaternion.Euler(46,0,0);	

		}
	}
	/// <summary>
	/// Only "right" changes the mode; any other string prints a message and keeps the current mode.
	/// </summary>
	public void ForceFolllowPlatform(string dir){
		if (dir == "right") {
			curr_plat = CameraFollowScript.plat_mod.right;
		} else print ("bad name rename me");
	}

	/// <summary>
	/// Puts framing back under the focus setting.
	/// </summary>
	public void ClearFollowPlatform(){
		curr_plat = CameraFollowScript.plat_mod.none;
	}
}
