using UnityEngine;

/// <summary>
/// The player (Voulpy). The joystick moves it through its CharacterController; the touch pad jumps
/// on the ground, jumps once more in the air, or uses the bonus held: glide (seagull) or smash
/// (TNT) in the air, sprint (nitro) while the touch lasts. A hit kills it unless the shield takes
/// it; a new life starts back at the start position a moment later.
/// </summary>
public class PlayerController : MonoBehaviour {

	private float speed = 6f;
	private float jumpSpeed = 9f;
	private float gravity = 25f;
	private float smashSpeed = 20f;
	private float speedBoost = 1.5f;
	private float timeNewLife = 1.5f;

	private CharacterController controller;
	private GliderScript glider;
	private GrounderScript grounder;
	private NitroScript nitro;
	private ShieldPlayerScript shield;
	private LevelDataScript levelData;
	private MissionsLevelScript missions;
	private BoostScript boostScript;
	private CameraFollowScript cameraFollow;

	private Vector2 move;
	private float verticalSpeed;
	private float currSpeed;
	private Vector3 startPosition;
	private bool doubleJump;
	private bool seagull;
	private bool useGlider;
	private bool useNitro;
	private bool smash;
	private bool dead;

	void Awake () {
		controller = GetComponent<CharacterController> ();
		glider = GetComponent<GliderScript> ();
		grounder = GetComponent<GrounderScript> ();
		nitro = GetComponent<NitroScript> ();
		shield = GetComponentInChildren<ShieldPlayerScript> ();
		currSpeed = speed;
	}

	void Start () {
		levelData = GameObject.Find ("LevelData").GetComponent<LevelDataScript> ();
		missions = GameObject.Find ("Missions").GetComponent<MissionsLevelScript> ();
		boostScript = GameObject.Find ("Boost").GetComponent<BoostScript> ();
		cameraFollow = GameObject.Find ("Camera 3D").GetComponentInChildren<CameraFollowScript> ();
		startPosition = transform.position;
		// The shield's state is static: a shield from an earlier level does not carry over.
		shield.RemoveShield ();
	}

	void Update () {
		if (dead) {
			return;
		}
		if (controller.isGrounded) {
			// A smash ends on the ground: the blast, then one TNT charge is spent.
			if (smash) {
				smash = false;
				grounder.DamageAround ();
				grounder.UseGrounder ();
			}
			if (useGlider) {
				useGlider = false;
				glider.StopUsingGlider ();
			}
			if (verticalSpeed < 0) {
				verticalSpeed = -1f;
			}
		} else if (useGlider) {
			// Gliding: a slow fall at the seagull's speed.
			verticalSpeed = -glider.GetSpeed ();
		} else {
			verticalSpeed -= gravity * Time.deltaTime;
		}

		Vector3 direction = new Vector3 (move.x, 0, move.y);
		if (direction != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation (direction);
		}
		float currMove = currSpeed;
		if (useNitro) {
			currMove = currSpeed * nitro.GetSpeed ();
		}
		Vector3 motion = direction * currMove;
		motion.y = verticalSpeed;
		controller.Move (motion * Time.deltaTime);
	}

	public void On_JoystickMove (Vector2 value) {
		move = value;
	}

	public void On_JoystickMoveEnd () {
		move = Vector2.zero;
	}

	public void On_TouchStart () {
		if (dead) {
			return;
		}
		if (levelData.nitro) {
			nitro.UseNitro ();
			useNitro = true;
		}
		if (controller.isGrounded) {
			verticalSpeed = jumpSpeed;
			doubleJump = true;
			missions.CountJump ();
		} else if (seagull && glider.CanUseGlider ()) {
			glider.UseGlider ();
			useGlider = true;
		} else if (levelData.grounder && grounder.CanUseGrounder ()) {
			smash = true;
			verticalSpeed = -smashSpeed;
		} else if (doubleJump) {
			doubleJump = false;
			verticalSpeed = jumpSpeed;
		}
	}

	public void On_TouchUp () {
		glider.StopUsingGlider ();
		nitro.StopUsingNitro ();
		useGlider = false;
		useNitro = false;
	}

	/// <summary>
	/// Faster for the rest of this life.
	/// </summary>
	public void SpeedBoost () {
		currSpeed = speed * speedBoost;
	}

	/// <summary>
	/// A seagull is held: touches in the air glide.
	/// </summary>
	public void SeagullOn () {
		seagull = true;
	}

	/// <summary>
	/// The seagull's time is over.
	/// </summary>
	public void StopUsingGlider () {
		seagull = false;
		useGlider = false;
	}

	/// <summary>
	/// The nitro's time is over.
	/// </summary>
	public void StopUsingNitro () {
		useNitro = false;
	}

	/// <summary>
	/// A trap or an enemy: an active shield takes the hit, else the player dies.
	/// </summary>
	public void hit (bool trap, string killer) {
		if (dead) {
			return;
		}
		if (shield.isOn ()) {
			shield.RemoveShield ();
			return;
		}
		Die ();
	}

	/// <summary>
	/// Kills the player, shield or not.
	/// </summary>
	public void ForceHit (string killer) {
		if (dead) {
			return;
		}
		Die ();
	}

	public void ForceTeleport (Vector3 position, Vector3 cameraPosition) {
		transform.position = position;
		cameraFollow.ChangeCameraPosition (cameraPosition);
	}

	void Die () {
		dead = true;
		smash = false;
		On_TouchUp ();
		boostScript.HideBoost ();
		Invoke ("NewLife", timeNewLife);
	}

	/// <summary>
	/// Back at the start position with the speed of a new life; bonuses, level and boosts reset,
	/// and a shield still up (a fall kills through it) is gone.
	/// </summary>
	void NewLife () {
		transform.position = startPosition;
		shield.RemoveShield ();
		verticalSpeed = 0;
		currSpeed = speed;
		seagull = false;
		dead = false;
		glider.Reset ();
		grounder.Reset ();
		nitro.Reset ();
		levelData.ResetLevel ();
		boostScript.ResetBoost ();
	}
}
