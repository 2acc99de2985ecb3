/*
 * Keeps the player's persistent counters (currencies, lives, bonus stocks and bonus levels) in one
 * object that survives scene loads. Awake loads them from ObscuredPrefs, and each property setter
 * writes its value back and raises the static OnValueChange event so listeners can refresh. Medal
 * and star totals are rebuilt from PlayerPrefs each time the "menu" scene loads. The GetCurrent
 * methods use levelUpRef to turn a cumulative bonus count into the amount within the current bonus
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSettingsScript : MonoBehaviour {

    public int lastLevel;
	
    private int gold;
    private int diamond;
    private int seagull = 1;
    private int TNT = 1;
    private int nitro = 1;

    private int levelSeagull = 1;
    private int levelTNT = 1;
    private int levelNitro = 1;
    public int life;
    private int shield;
    private int sleep;
    private int speed;
    public int medalGold;
    public int stars;

    public int[] levelUpRef;
    public bool challenge;

    private MedalReferenceScript medalReference;
    /// <summary>
    /// Static, so it stays true across scene loads; the first instance to wake sets it, and every
    /// later copy destroys itself.
    /// </summary>
    static bool exist;

    public delegate void RefreshValue();
    /// <summary>
    /// Raised by every property setter; subscribers such as text labels re-read the values they
    /// display.
    /// </summary>
    public static event RefreshValue OnValueChange;

    /*********************************************/
    /*               UNITY FUNCTION              */
    /*********************************************/
    void Awake()
    {
        if (!exist)
        {
            exist = true;
            DontDestroyOnLoad(this);
        }
        else
        {
			// A duplicate is removed at once and returns before subscribing or loading, so only
			// the surviving instance reads the saved values.
			DestroyImmediate(gameObject);
            return;
        }
        // Keeps the event with at least one subscriber, so the setters can invoke it directly even
        // when no listener is attached.
        OnValueChange += NoNull;

        // Each key falls back to the given default when nothing has been saved, e.g. 200 gold on a
        // fresh install.
        gold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold", 200);
        diamond = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mydiamond", 10);
        life = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mylife", 20);
        seagull = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mySeagull", 1);
        TNT = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("myTNT", 1);
        nitro = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("myNitro", 1);
        shield = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("nbrShield", 3);
        sleep = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("nbrRemoveMonster", 3);
        speed = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("nbrSpeed", 3);
        levelSeagull = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("levelSeagull", 5);
        levelTNT = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("levelTNT", 5);
        levelNitro = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("levelNitro", 4);
    }

    void Start()
    {
        // The FirstLaunch key is a one-time marker. Its absence grants 1000 diamonds through
        // MyDiamond, which also saves the new total and notifies listeners.
        if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FirstLaunch"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("FirstLaunch", 0);
            MyDiamond += 1000;
        }
    }
    
    
    void OnApplicationPause(bool paused)
    {
        
    }

    /*********************************************/
    /*             GETTER AND SETTER             */
    /*********************************************/
    public int MyMedalGold
    {
        get
        {
            return medalGold;
        }
        // Unlike the other setters, this one only raises the event; the value is not saved and is
        // rebuilt by CountMedal on each menu load.
        set 
        {
            medalGold = value;          
            OnValueChange();
        }
    }


    public int MyStars
    {
        get
        {
            return stars;
        }
        set
        {
            stars = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("stars", stars);
            OnValueChange();
        }
    }

    /// <summary>
    /// As in the setters below, writing the property saves under the same key Awake reads, so the
    /// value persists between sessions.
    /// </summary>
    public int MyGold
    {
        get
        {
            return gold;
        }
        set
        {
            gold = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygold", gold);
            OnValueChange();
        }
    }
    public int MyDiamond
    {
        get
        {
            return diamond;
        }
        set
        {
            diamond = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mydiamond", diamond);
            OnValueChange();
        }
    }
    public int MyLife
    {
        get
        {
            return life;
        }
        set
        {
            life = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mylife", life);
            OnValueChange();
        }
    }
    public int MySeagull
    {
        get
        {
            return seagull;
        }
        set
        {
            seagull = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mySeagull", seagull);
            OnValueChange();
        }
    }
    public int MyTNT
    {
        get
        {
            return TNT;
        }
        set
        {
            TNT = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("myTNT", TNT);
            OnValueChange();
        }
    }
    public int MyNitro
    {
        get
        {
            return nitro;
        }
        set
        {
            nitro = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("myNitro", nitro);
            OnValueChange();
        }
    }
    public int MyShield
    {
        get
        {
            return shield;
        }
        set
        {
            shield = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("nbrShield", shield);
            OnValueChange();
        }
    }
    public int MySleep
    {
        get
        {
            return sleep;
        }
        set
        {
            sleep = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("nbrRemoveMonster", sleep);
            OnValueChange();
        }
    }
    public int MySpeed
    {
        get
        {
            return speed;
        }
        set
        {
            speed = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("nbrSpeed", speed);
            OnValueChange();
        }
    }

    public int MyLevelSeagull
    {
        get
        {
            return levelSeagull;
        }
        set
        {
            levelSeagull = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("levelSeagull", levelSeagull);
            OnValueChange();
        }
    }
    public int MyLevelTNT
    {
        get
        {
            return levelTNT;
        }
        set
        {
            levelTNT = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("levelTNT", levelTNT);
            OnValueChange();
        }
    }
    public int MyLevelNitro
    {
        get
        {
            return levelNitro;
        }
        set
        {
            levelNitro = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("levelNitro", levelNitro);
            OnValueChange();
        }
    }
    
    /// <summary>
    /// Subtracts the counts required by all earlier levels. E.g. level 3 with levelUpRef {2, 4,
    /// ...} and seagull 10 gives 10 - (2 + 4) = 4.
    /// </summary>
    public int GetCurrentSeagull()
    {
        if (MyLevelSeagull == 1)
            return seagull;
        else
        {
            return (seagull - allLevelBefore(MyLevelSeagull));
        }
    }
    public int GetCurrentTNT()
    {
        if (MyLevelTNT == 1)
            return MyTNT;
        else
        {
            return (MyTNT - allLevelBefore(MyLevelTNT));
        }
    }

    public int GetCurrentNitro()
    {
        if (MyLevelNitro == 1)
            return MyNitro;
        else
        {
            return (MyNitro - allLevelBefore(MyLevelNitro));
        }
    }

    /// <summary>
    /// Sums the first maxLevel-1 entries of levelUpRef, so the array must hold at least that many;
    /// maxLevel 1 or lower returns 0.
    /// </summary>
    int allLevelBefore(int maxLevel)
    {
        int nbr = 0;
        for(int i = 0; i < maxLevel-1;i++)
        {
            nbr += levelUpRef[i];
        }
            return nbr;
    }


	/*********************************************/
	/*               UNITY FUNCTION              */
	/*********************************************/

    void NoNull()
    {

    }

    void OnEnable()
    {
        // The handler is attached while enabled and removed in OnDisable, so the scene manager
        // does not call into a disabled instance.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        // The totals are zeroed first because both count methods add onto the current values.
        if (scene.name == "menu")
        {
            MyMedalGold = 0;
            MyStars = 0;
            CountMedal();
            CountStars();
        }
    }

    /// <summary>
    /// Walks level numbers upward from 1 until MedalReferenceScript returns no timer array, reading
    /// each best time from plain PlayerPrefs (-1 when absent). A level counts when its recorded
    /// time is no greater than the third entry of its timer array.
    /// </summary>
    void CountMedal()
    {
        medalReference = GameObject.Find("MedalReference").GetComponent<MedalReferenceScript>();
        float timeRef;
        for (int i = 1;i<100;i++ )
        {
            timeRef = PlayerPrefs.GetFloat("best_record" + i,-1);
            int[] timerRef = medalReference.GetTimer(i);
            if (timerRef == null)
                break;
            if (timeRef != -1)
            {
                if (timeRef <= timerRef[2] ) 
                    MyMedalGold += 1;
            }
        }
    }
    void CountStars()
    {
        int j = 0;
        // Visits keys level_1_0 through level_27_2, three per level, counting each stored as 1.
        // The i-- keeps i on the same level while j runs 0, 1, 2; when j reaches 3 it resets to 0,
        // and the extra i++ plus the loop's increment move on to the next level.
        for (int i = 1; i < 28; i++)
        {
            if (PlayerPrefs.GetInt("level_" + i + "_" + j, 0) == 1)
                MyStars += 1;
            j++;
            i--;
            if (j == 3)
            {
                i++;
                j = 0;
            }
        }
    }
}
