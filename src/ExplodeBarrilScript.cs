/*
 * Makes a barrel, a BoxScript subtype, explode once when the player touches it or something calls
 * Explode. It plays a shared sound, spawns particles and the die animation, and, if reward is set,
 * pays out gold through LevelDataScript 0.2 seconds later.
 */
using UnityEngine;

public class ExplodeBarrilScript : BoxScript {

    public ParticleSystem explodeParticles;
    public GameObject goldCanvas;
    public GameObject goldCanvasFive;
    public Animator anim;
    public AudioSource barrilExplode;
    public AudioSource gold;
    public bool reward = true;
    private LevelDataScript levelData;
    private bool onlyOnce;
    /// <summary>
    /// Static, so it keeps counting across all barrels; each instance adds one when it wakes.
    /// </summary>
    static int nbr;

    void Awake()
    {
        levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
        gold = GameObject.Find("gold_sounds").GetComponent<AudioSource>();
        barrilExplode = GameObject.Find("box_sound").GetComponent<AudioSource>();
        nbr += 1;
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            Explode();
		}
	}

    public override void Explode()
    {
        // The flag makes a second trigger or external call do nothing, so sound, particles and
        // reward happen at most once per barrel.
        if (onlyOnce)
            return;

        onlyOnce = true;

        barrilExplode.Play();
        Instantiate(explodeParticles,transform.position + new Vector3(0,0.7f,0),Quaternion.identity);
        anim.Play("BarrilDie");
        if(reward)
            Invoke("LateReward",0.2f);
    }

    public void LateReward()
    {
        // Random.Range on ints returns 0 to 99. Values 21 to 99 (79 in 100) give 1 gold; values 0
        // to 20 (21 in 100) give 5 gold with the larger canvas.
        if (Random.Range(0, 100) > 20)
        {
            Instantiate(goldCanvas, transform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
            gold.Play();
            levelData.BoxExplode();
            levelData.lootGold(1, false);
        }
        else
        {
            Instantiate(goldCanvasFive, transform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
            gold.Play();
            levelData.BoxExplode();
            levelData.lootGold(5, false);
        }
    }
}
