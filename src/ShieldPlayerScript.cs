using UnityEngine;

/// <summary>
/// Shield state is a static flag, so every instance reports and changes the same value.
/// </summary>
public class ShieldPlayerScript : MonoBehaviour
{
	// Token: 0x0600056C RID: 1388 RVA: 0x00002A92 File Offset: 0x00001092
	private void Start()
	{
	}

	// Token: 0x0600056D RID: 1389 RVA: 0x00002A94 File Offset: 0x00001094
	private void Update()
	{
	}

	// Token: 0x0600056E RID: 1390 RVA: 0x00019AA2 File Offset: 0x00017CA2
	public void ActiveShield()
	{
		ShieldPlayerScript.active = true;
		this.shieldGO.SetActive(true);
	}

	// Token: 0x0600056F RID: 1391 RVA: 0x00019AB6 File Offset: 0x00017CB6
	public bool isOn()
	{
		// Returns the shared static, not a per-object state.
		return ShieldPlayerScript.active;
	}

	// Token: 0x06000570 RID: 1392 RVA: 0x00019ABD File Offset: 0x00017CBD
	public void RemoveShield()
	{
		// The static is not cleared on scene load; it stays true until RemoveShield runs.
		ShieldPlayerScript.active = false;
		this.shieldGO.SetActive(false);
	}

	// Token: 0x040004F3 RID: 1267
	public static bool active;

	// Token: 0x040004F4 RID: 1268
	public GameObject shieldGO;
}
