/*
 * Runs a time-limited glide bonus. GetGlider refills the time budget and shows a slider, while
 * UseGlider and StopUsingGlider open and close timed sessions measured with realtimeSinceStartup,
 * which ignores time scale. FixedUpdate drains the slider during a session and, once the remaining
 * time is spent, removes the glider through LevelDataScript and the player controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class GliderScript : MonoBehaviour {

    private bool canFly = true;
    public ParticleSystem removeGlider;
    private float currTimeGlider;
    private float maxTimeGlider;
    private float speed = 2.8f;
    public Slider sliderGlider;
    public GameObject canvasSlider;
    public AudioSource soundLoop;
    public AudioSource seagullSound;
    private bool useGlider;
    private float startTime;
    private LevelDataScript levelData;
    private PlayerController playerController;
    private ActivateBonusScript activateBonusScript;
    private RectTransform canvasTransform;
    private Transform myTransform;
    private BonusSettingsScript bonusSettings;
    
    // Use this for initialization
    void Awake () {
        // These defaults are overwritten at the end of Awake by the values from
        // BonusSettingsScript.
        maxTimeGlider = 3f;
        speed = 2f;
        currTimeGlider = maxTimeGlider;
        myTransform = transform;
        if (GameObject.Find("LevelData"))
            levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
        playerController = gameObject.GetComponent<PlayerController>();
        canvasTransform = canvasSlider.GetComponent<RectTransform>();
        
            bonusSettings = GameObject.Find("BonusSettings").GetComponent<BonusSettingsScript>();

        if (GameObject.Find("BonusPlaneur"))
            activateBonusScript = GameObject.Find("BonusPlaneur").GetComponentInChildren<ActivateBonusScript>();

        
            maxTimeGlider = bonusSettings.GetCurrDuration(BonusSettingsScript.bonus.fly);
            speed = SpeedConvertor(bonusSettings.GetCurrSpeed(BonusSettingsScript.bonus.fly));
    }

    float SpeedConvertor(float valueBonus)
    {
        // E.g. a bonus speed value of 28 becomes 2.8.
        return valueBonus / 10f;
    }

    public void GetGlider()
    {
        currTimeGlider = maxTimeGlider;
        canFly = true;
        sliderGlider.maxValue = 1f;
        sliderGlider.value = 1f;
        playerController.SeagullOn();
        canvasTransform.localPosition = new Vector3(0, 1.89f, 0);
        canvasSlider.SetActive(true);
        seagullSound.Play();
    }
    public void Reset()
    {
        if(activateBonusScript)
            activateBonusScript.Reset();
        // This sets the remaining time to 5 seconds regardless of maxTimeGlider, and canFly is
        // left unchanged.
        currTimeGlider = 5f;
        sliderGlider.value = sliderGlider.maxValue;
        canvasSlider.SetActive(false);
    }
	
	public void UseGlider () {
        // The guard keeps the session's start time and sound from restarting when UseGlider is
        // called repeatedly.
        if (!useGlider)
        {
            startTime = Time.realtimeSinceStartup;
            soundLoop.Play();
        }
        useGlider = true;
	}
    public void StopUsingGlider()
    {
        if (useGlider)
        {
            soundLoop.Stop();
            // Only the time spent in this session is deducted, so glide time can be split across
            // several sessions.
            currTimeGlider -= Time.realtimeSinceStartup - startTime;
            useGlider = false;
        }
    }
    public bool CanUseGlider()
    {
        return canFly;
    }

    void FixedUpdate()
    {
        if (!canFly)
            return;
        if (useGlider)
        {
            float nowTime = Time.realtimeSinceStartup - startTime;
            if (nowTime < currTimeGlider)
            {
                // Slider shows the remaining fraction: with maxTimeGlider 3, currTimeGlider 3 and
                // 1 second elapsed, 3/3 - 1/3 is about 0.67.
                sliderGlider.value = currTimeGlider / maxTimeGlider - nowTime / maxTimeGlider;       
            }
            else
            {
                levelData.RemovePlaneur();
                canFly = false;
                playerController.StopUsingGlider();
                var mainConfig = removeGlider.main ;
                // The particle rotation is matched to the player's facing, converted from degrees
                // to radians.
                mainConfig .startRotationY = myTransform.rotation.eulerAngles.y * Mathf.Deg2Rad;            
                removeGlider.Play();
                canvasSlider.SetActive(false);
            }
        }
    }

    public float GetSpeed()
    {
        return speed;
    }
}
