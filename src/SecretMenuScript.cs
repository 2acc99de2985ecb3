using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored secret count for a level in the menu, e.g. "1/2".
/// </summary>
public class SecretMenuScript : MonoBehaviour
{
	// Token: 0x06000390 RID: 912 RVA: 0x00002962 File Offset: 0x00000B62
	private void Awake()
	{
		// The level comes from worldMenu in Awake, overriding the public level field.
		this.level = this.worldMenu.level;
		this.text = base.gameObject.GetComponent<Text>();
		this.text.text = PlayerPrefs.GetInt("SecretLevel" + this.level, 0) + "/2";
	}

	// Token: 0x06000391 RID: 913 RVA: 0x000029A2 File Offset: 0x00000BA2
	private void Start()
	{
	}

	// Token: 0x06000392 RID: 914 RVA: 0x000029A4 File Offset: 0x00000BA4
	private void Update()
	{
	}

	// Token: 0x04000378 RID: 888
	public int level;

	// Token: 0x04000379 RID: 889
	public WorldMenuLevelScript worldMenu;

	// Token: 0x0400037A RID: 890
	private Text text;
}
