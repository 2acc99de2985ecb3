/*
 * Shows a level-unlock popup priced in diamonds and handles the purchase. Show stores the level
 * and sets the price, shows it in red when diamonds are short, and opens the panel. Buy unlocks
 * through the unlock manager and deducts the price when the player can afford it, and otherwise
 * opens the gem shop; both paths then close the popup. Close is hooked to the panel manager's
 * escape event for as long as this object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockLevelScript : MonoBehaviour 
{
    public Text textPrice;

    public GameObject mainGO;

    public Color redColor;

    public LevelUnlockManagerScript unlockManager;

    public GameObject unlockGO;
    public GameObject loadGO;

    public MenuManagerScript menuManager;

    GameSettingsScript settings;

    float multi = 1f;

    Animator myAnimator;

    int level;

    void Awake()
    {
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        
        myAnimator = mainGO.GetComponent<Animator>();
    }

    void Start()
    {
        PanelManagerScript.OnEscape += Close;
    }

    void OnDestroy()
    {
        PanelManagerScript.OnEscape -= Close;    
    }

    public void Show(int value)
    {
        myAnimator.Play("popUpPanelUpgrade", 0, 0);
        
        level = value;

        // Every fourth level costs double: level 8 gives multi 2 and a price of 24, level 7 gives
        // 12. Level 0 also counts as a multiple of four.
        if(value % 4 == 0)
        {
            multi = 2;
        }else
        {
            multi = 1f;
        }

        textPrice.text = "" + (12f * multi);

        if(settings.MyDiamond < (12f * multi))
        {
            textPrice.color = redColor;
        }else
        {
            textPrice.color = Color.white;
        }

        mainGO.SetActive(true);

        CheckVideo();
    }


    public void Close()
    {
        loadGO.SetActive(true);
        unlockGO.SetActive(false);

        mainGO.SetActive(false);

        CancelInvoke();
    }

    public void CheckVideo()
    {
    }

    public void LaunchVideo()
    {
        loadGO.SetActive(true);
        unlockGO.SetActive(false);
    }

    public void ForceBuy()
    {
        unlockManager.ForceUnlock(level);

        Close();
    }

    public void Buy()
    {
        if(settings.MyDiamond >= 12 * multi)
        {
            unlockManager.ForceUnlock(level);

            textPrice.color = redColor;

            // The cast loses nothing, since 12 * multi is always 12 or 24.
            settings.MyDiamond -= (int)(12 * multi);

            Close();
        }
        else
        {
            menuManager.GoShopGems();

            Close();
        }
    }
}
