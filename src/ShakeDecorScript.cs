/*
 * Shakes a decor element with a leaf particle burst whenever a Player-tagged collider enters or
 * leaves its trigger, so one pass plays it twice; strong selects the StrongShake state instead of
 * ShakeElement.
 */
using UnityEngine;

public class ShakeDecorScript : MonoBehaviour
{
	private void Awake()
	{
		this.anim = base.GetComponent<Animator>();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.AnimElement();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.AnimElement();
		}
	}

	private void AnimElement()
	{
		this.leaf.Play();
		if (this.strong)
		{
			this.anim.Play("StrongShake");
			return;
		}
		this.anim.Play("ShakeElement");
	}

	public bool strong;

	public ParticleSystem leaf;

	private Animator anim;
}
