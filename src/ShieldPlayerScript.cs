/*
 * Turns the player shield on and off. The on flag is static, so every instance reports the same
 * state through isOn, while each instance shows its own shieldGO.
 */
using UnityEngine;

public class ShieldPlayerScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ActiveShield()
	{
		ShieldPlayerScript.active = true;
		this.shieldGO.SetActive(true);
	}

	public bool isOn()
	{
		return ShieldPlayerScript.active;
	}

	public void RemoveShield()
	{
		ShieldPlayerScript.active = false;
		this.shieldGO.SetActive(false);
	}

	/// <summary>
	/// Static, so it keeps its value across scene loads until RemoveShield clears it.
	/// </summary>
	public static bool active;

	public GameObject shieldGO;
}
