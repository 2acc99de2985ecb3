using UnityEngine;
using UnityEngine.UI;

public class WorldMenuLevelScript : MonoBehaviour
{
    public int level = -1;

    public Text title;

    // Use this for initialization
    void Start ()
    {
        // Localized string 7 plus the level number, upper-cased. For example, level 3 ends in "
        // 3".
        title.text = (LanguageScript.get_string(LanguageScript.Title.level) + " " + level).ToUpper();
    }
}
