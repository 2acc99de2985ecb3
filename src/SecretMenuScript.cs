/*
 * Shows how many of a level's two secret areas have been found, as N/2, reading the count stored
 * by the in-level triggers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecretMenuScript : MonoBehaviour
{
	private void Awake()
	{
		// The level is copied from worldMenu at Awake, replacing any Inspector value.
		this.level = this.worldMenu.level;
		this.text = base.gameObject.GetComponent<Text>();
		this.text.text = PlayerPrefs.GetInt("SecretLevel" + this.level, 0) + "/2";
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public int level;

	public WorldMenuLevelScript worldMenu;

	private Text text;
}
