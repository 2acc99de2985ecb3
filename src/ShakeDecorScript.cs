using UnityEngine;

/// <summary>
/// Plays leaves and a shake clip when the player enters or leaves the trigger.
/// </summary>
public class ShakeDecorScript : MonoBehaviour
{
	// Token: 0x0600042B RID: 1067 RVA: 0x00002A61 File Offset: 0x00000C61
	private void Awake()
	{
		this.anim = base.GetComponent<Animator>();
	}

	// Token: 0x0600042C RID: 1068 RVA: 0x00002A6F File Offset: 0x00000C6F
	private void Start()
	{
	}

	// Token: 0x0600042D RID: 1069 RVA: 0x00002A71 File Offset: 0x00000C71
	private void Update()
	{
	}

	// Token: 0x0600042E RID: 1070 RVA: 0x00002A73 File Offset: 0x00000C73
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.AnimElement();
		}
	}

	// Token: 0x0600042F RID: 1071 RVA: 0x00002A73 File Offset: 0x00000C73
	private void OnTriggerExit(Collider other)
	{
		// Exit shakes too, so passing through plays the effect twice.
		if (other.gameObject.tag == "Player")
		{
			this.AnimElement();
		}
	}

	// Token: 0x06000430 RID: 1072 RVA: 0x00002A8E File Offset: 0x00000C8E
	private void AnimElement()
	{
		this.leaf.Play();
		if (this.strong)
		{
			// strong chooses the bigger clip; both clip names must exist in the Animator.
			this.anim.Play("StrongShake");
			return;
		}
		this.anim.Play("ShakeElement");
	}

	// Token: 0x04000406 RID: 1030
	public bool strong;

	// Token: 0x04000407 RID: 1031
	public ParticleSystem leaf;

	// Token: 0x0400040B RID: 1035
	private Animator anim;
}
