using UnityEngine;
using UnityEngine.UI;

public class WorldMenuLevelScript : MonoBehaviour
{
    public int level = -1;

    public Text title;

    // Use this for initialization
    void Start ()
    {
        // The localized level title plus the level number, upper-cased, e.g. "LEVEL 3".
        title.text = (LanguageScript.get_string(LanguageScript.Title.level) + " " + level).ToUpper();
    }
}
