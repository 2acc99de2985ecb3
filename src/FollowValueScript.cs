/*
 * Shows one GameSettingsScript value in a Text and refreshes it whenever the static OnValueChange
 * event fires while this object is enabled. An optional suffix is appended, and in target mode
 * reaching the target replaces the text with an icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class FollowValueScript : MonoBehaviour
{

    public enum type { gold, diamond, life, stars, medalGold };

    public type myType;
    public string addString;
    public bool isTarget;
    public int target;
    public Color targetColor;
    public Image validIcon;
    private Text myText;
    private GameSettingsScript settings;

    // Use this for initialization
    void Awake()
    {
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        myText = GetComponent<Text>();
    }

    void Start()
    {
    }

    void OnEnable()
    {
        // Subscribing here and refreshing at once keeps the label current even if values changed
        // while it was disabled.
        GameSettingsScript.OnValueChange += ChangeText;
        ChangeText();
    }

    void OnDisable()
    {
        // Unsubscribing stops the static event from calling into a disabled or destroyed label.
        GameSettingsScript.OnValueChange -= ChangeText;
    }

    public void ChangeText()
    {
        int value = 0;

        if (myType == type.gold)
            value = settings.MyGold;
        else if (myType == type.diamond)
            value = settings.MyDiamond;
        else if (myType == type.life)
            value = settings.MyLife;
        else if (myType == type.stars)
            value = settings.MyStars;
        else if (myType == type.medalGold)
            value = settings.MyMedalGold;

        myText.text = "" + value;

        if (!string.IsNullOrEmpty(addString))
            myText.text += addString;
        // E.g. with isTarget set, target 3 and stars at 3, the icon is shown and the text is
        // emptied. Nothing here hides the icon again.
        if (isTarget && value >= target)
        {
            validIcon.enabled = true;
            myText.text = string.Empty;
        }
    }
}
