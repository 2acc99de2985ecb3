using UnityEngine;

/// <summary>
/// Crab enemy: walks to and fro along x while enabled (BecomeVisibleScript switches it with its
/// visibility). A player coming down on it from above kills it; any other touch hits the player.
/// disabled is set while it is asleep or dead, so that it does not wake.
/// </summary>
public class CrabeScript : MonoBehaviour {

	public bool disabled;
	public float distance = 3f;
	public float speed = 1.5f;

	private bool dead;
	private float walked;
	private float way = 1f;
	private Vector3 startPosition;
	private MissionsLevelScript missions;

	void Awake () {
		startPosition = transform.position;
		missions = GameObject.Find("Missions").GetComponent<MissionsLevelScript>();
	}

	void Update () {
		walked += way * speed * Time.deltaTime;
		if (walked >= distance) {
			walked = distance;
			way = -1f;
		} else if (walked <= 0) {
			walked = 0;
			way = 1f;
		}
		transform.position = startPosition + new Vector3(walked, 0, 0);
	}

	void OnTriggerEnter(Collider other){
		if (dead || other.tag != "Player") {
			return;
		}
		// Landing on it: the player is above the crab's back.
		if (other.transform.position.y > transform.position.y + 0.5f) {
			Die();
			missions.MonsterDead();
		} else if (!disabled) {
			other.GetComponent<PlayerController>().hit(true, transform.name);
		}
	}

	public void DieFromElement(){
		if (dead) {
			return;
		}
		Die();
		missions.MonsterDeadElement();
	}

	/// <summary>
	/// Killed by the TNT smash, which counts it itself.
	/// </summary>
	public void DieBonus(){
		if (dead) {
			return;
		}
		Die();
	}

	public void DisableEnemy(){
		disabled = true;
		enabled = false;
	}

	public void EnableEnemy(){
		if (dead) {
			return;
		}
		disabled = false;
		enabled = true;
	}

	void Die(){
		dead = true;
		disabled = true;
		gameObject.SetActive(false);
	}
}
