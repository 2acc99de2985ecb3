/*
 * Displays one reward slot of the end-of-level recap. A caller first stores the reward with
 * PreparElement or PreparSkins, then Show picks which child object and icon to enable from that
 * stored state and replays the pop-up animation. Plain loot kinds map to sprites loaded by name
 * from Resources, and a skin preparation takes priority over any stored loot.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecapRewardScript : MonoBehaviour
{
	private void Awake()
	{
		this.myAnimator = base.GetComponent<Animator>();
	}

	private void Start()
	{
	}

	public void PreparElement(RecapRewardScript.loot newLoot, int newQuantity)
	{
		this.currLoot = newLoot;
		this.quantity = newQuantity;
	}

	/// <summary>
	/// Loads the skin icon from Resources by path and turns on the star object at index stars, so
	/// stars must be a valid index into starsSkins. It sets isSkins, which nothing here clears, so
	/// every later Show on this slot displays the skin.
	/// </summary>
	public void PreparSkins(string skins, int stars, int newQuantity)
	{
		this.isSkins = true;
		this.iconSkins.sprite = Resources.Load<Sprite>(skins);
		this.starsSkins[stars].SetActive(true);
		this.quantity = newQuantity;
	}

	public void Show()
	{
		// The default label is +N, e.g. +25 for 25 gold; fly, tnt and nitro overwrite it with xN,
		// while shield, sleep and speed keep the + form.
		this.TextQuantity.text = "+" + this.quantity + string.Empty;
		// A skin slot shows only the skin; the loot checks below are for the other slots.
		if (this.isSkins)
		{
			this.BBGo.SetActive(false);
			this.resourceGo.SetActive(false);
			this.skins.SetActive(true);
			this.TextQuantity.text = "+" + this.quantity;
		}
		else if (this.currLoot == RecapRewardScript.loot.gold)
		{
			// Resource loot only enables resourceGo; BBGo and skins keep whatever active state
			// they already had.
			this.resourceGo.SetActive(true);
			this.iconResource.sprite = Resources.Load<Sprite>("coin");
		}
		else if (this.currLoot == RecapRewardScript.loot.emerald)
		{
			this.resourceGo.SetActive(true);
			this.iconResource.sprite = Resources.Load<Sprite>("emerald");
		}
		else if (this.currLoot == RecapRewardScript.loot.life)
		{
			this.resourceGo.SetActive(true);
			this.iconResource.sprite = Resources.Load<Sprite>("hearth");
		}
		else if (this.currLoot == RecapRewardScript.loot.fly)
		{
			this.BBGo.SetActive(true);
			this.BBimage.sprite = Resources.Load<Sprite>("fly");
			this.TextQuantity.text = "x" + this.quantity + string.Empty;
		}
		else if (this.currLoot == RecapRewardScript.loot.tnt)
		{
			this.BBGo.SetActive(true);
			this.BBimage.sprite = Resources.Load<Sprite>("tnt");
			this.TextQuantity.text = "x" + this.quantity + string.Empty;
		}
		else if (this.currLoot == RecapRewardScript.loot.nitro)
		{
			this.BBGo.SetActive(true);
			this.BBimage.sprite = Resources.Load<Sprite>("nitro");
			this.TextQuantity.text = "x" + this.quantity + string.Empty;
		}
		else if (this.currLoot == RecapRewardScript.loot.shield)
		{
			this.BBGo.SetActive(true);
			this.BBimage.sprite = Resources.Load<Sprite>("shield");
		}
		else if (this.currLoot == RecapRewardScript.loot.sleep)
		{
			this.BBGo.SetActive(true);
			this.BBimage.sprite = Resources.Load<Sprite>("sleep");
		}
		else if (this.currLoot == RecapRewardScript.loot.speed)
		{
			this.BBGo.SetActive(true);
			this.BBimage.sprite = Resources.Load<Sprite>("speed");
		}
		// Restarts popUpRecap from normalized time 0 on layer 0, so calling Show again replays the
		// pop-up.
		this.myAnimator.Play("popUpRecap", 0, 0f);
	}

	public GameObject BBGo;

	public GameObject resourceGo;

	public GameObject skins;

	public Image BBimage;

	public Text TextQuantity;

	public Image iconResource;

	public Image iconSkins;

	public GameObject[] starsSkins;

	private Animator myAnimator;

	/// <summary>
	/// Stays at gold, the first enum value, if PreparElement was never called.
	/// </summary>
	private RecapRewardScript.loot currLoot;

	private int quantity;

	private bool isSkins;

	/// <summary>
	/// Loot kinds a recap slot can show; skins go through PreparSkins instead.
	/// </summary>
	public enum loot
	{
		gold,
		emerald,
		life,
		fly,
		tnt,
		nitro,
		shield,
		sleep,
		speed
	}
}
