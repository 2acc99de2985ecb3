using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One recap slot on the end panel; PreparElement or PreparSkins stores the content, Show renders
/// it and plays the pop-up.
/// </summary>
public class RecapRewardScript : MonoBehaviour
{
	// Token: 0x060003E5 RID: 997 RVA: 0x0000251C File Offset: 0x0000071C
	private void Awake()
	{
		this.myAnimator = base.GetComponent<Animator>();
	}

	// Token: 0x060003E6 RID: 998 RVA: 0x0000252A File Offset: 0x0000072A
	private void Start()
	{
	}

	// Token: 0x060003E7 RID: 999 RVA: 0x000029B0 File Offset: 0x00000BB0
	public void PreparElement(RecapRewardScript.loot newLoot, int newQuantity)
	{
		this.currLoot = newLoot;
		this.quantity = newQuantity;
	}

	// Token: 0x060003E8 RID: 1000 RVA: 0x000029C0 File Offset: 0x00000BC0
	public void PreparSkins(string skins, int stars, int newQuantity)
	{
		this.isSkins = true;
		// The skins argument is a Resources path, so the sprite must live under a Resources
		// folder.
		this.iconSkins.sprite = Resources.Load<Sprite>(skins);
		// Stars indexes starsSkins directly; it must be within the array length set in the
		// inspector.
		this.starsSkins[stars].SetActive(true);
		this.quantity = newQuantity;
	}

	// Token: 0x060003E9 RID: 1001 RVA: 0x00014580 File Offset: 0x00012780
	public void Show()
	{
		// Default caption is "+quantity"; the booster branches below replace it with "x" plus
		// quantity, e.g. "x5".
		this.TextQuantity.text = "+" + this.quantity + string.Empty;
		// A skin slot shows only the skin; the loot checks below are for the other slots.
		if (this.isSkins)
		{
			this.BBGo.SetActive(false);
			this.resourceGo.SetActive(false);
			this.skins.SetActive(true);
			this.TextQuantity.text = "+" + this.quantity;
		}
		// Currency loots use the resource icon, boosters use the BB image.
		else if (this.currLoot == RecapRewardScript.loot.gold)
		{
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
		// Restarts the pop-up clip from time 0 so a repeated call replays it fully.
		this.myAnimator.Play("popUpRecap", 0, 0f);
	}

	// Token: 0x0400039E RID: 926
	public GameObject BBGo;

	// Token: 0x0400039F RID: 927
	public GameObject resourceGo;

	// Token: 0x040003A0 RID: 928
	public GameObject skins;

	// Token: 0x040003A1 RID: 929
	public Image BBimage;

	// Token: 0x040003A2 RID: 930
	public Text TextQuantity;

	// Token: 0x040003A3 RID: 931
	public Image iconResource;

	// Token: 0x040003A4 RID: 932
	public Image iconSkins;

	// Token: 0x040003A5 RID: 933
	public GameObject[] starsSkins;

	// Token: 0x040003A6 RID: 934
	private Animator myAnimator;

	// Token: 0x040003A7 RID: 935
	private RecapRewardScript.loot currLoot;

	// Token: 0x040003A8 RID: 936
	private int quantity;

	// Token: 0x040003A9 RID: 937
	private bool isSkins;

	// Token: 0x020000B8 RID: 184
	public enum loot
	{
		// Token: 0x040003AB RID: 939
		gold,
		// Token: 0x040003AC RID: 940
		emerald,
		// Token: 0x040003AD RID: 941
		life,
		// Token: 0x040003AE RID: 942
		fly,
		// Token: 0x040003AF RID: 943
		tnt,
		// Token: 0x040003B0 RID: 944
		nitro,
		// Token: 0x040003B1 RID: 945
		shield,
		// Token: 0x040003B2 RID: 946
		sleep,
		// Token: 0x040003B3 RID: 947
		speed
	}
}
