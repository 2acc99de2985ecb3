/*
 * Switches this object's Image to the stars sprite when the saved flag for this level and mission
 * equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsMenuScript : MonoBehaviour
{
    public int level = 0,
               mission;

    public Image myImage;

    public WorldMenuLevelScript worldMenu;

	// Use this for initialization
	void Awake () 
    {
        level = worldMenu.level;
        // For level 2, mission 1 the key is "level_2_1"; a missing key gives 0 and the sprite
        // stays unchanged.
        int val = PlayerPrefs.GetInt("level_" + level + "_" + mission, 0);

        if(val == 1)
        {
            myImage = gameObject.GetComponent<Image>();
            myImage.sprite = Resources.Load<Sprite>("stars");
        }
	}
	
	void Start () 
    {
	}
}
