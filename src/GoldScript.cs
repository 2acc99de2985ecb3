/*
 * Handles a collectible. Value-1 pieces are pulled toward the check_behind_obj transform once
 * touched and looted on arrival, while other values are looted on touch. The loot goes to
 * LevelDataScript as gold, nitro or an emerald. Emeralds save a per-level PlayerPrefs flag and
 * stay hidden on later loads. The static nbrGold adds up the value of every plain gold piece that
 * wakes.
 */
using UnityEngine;

public class GoldScript : MonoBehaviour {

    public int value;
    public float delay;
    private GameObject myGo;
    private LevelDataScript levelData;
    private bool taken;
	public AudioSource audioSource;
    public Animator goldAnim;
    public ParticleSystem goldParticles;
    public GameObject goldModel;
    private Transform myTransform;
    public Rigidbody rb;
    public bool emerald;
    private bool inside;
    public GameObject goldCanvas;
    private Transform magnet;
    /// <summary>
    /// Static, so it adds up across all pieces; nitro pieces and emeralds are excluded.
    /// </summary>
    static int nbrGold ;
    private bool debug;
    public bool nitroGold;
    public int idEmerald;
    // Use this for initialization
    void Awake () {
        levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();
        myGo = transform.gameObject; 
        if (GameObject.Find("check_behind_obj"))
        {
            magnet = GameObject.Find("check_behind_obj").GetComponent<Transform>();
        }
        else
            debug = true;
        inside = false;
        rb = GetComponent<Rigidbody>();
        myTransform = GetComponent<Transform>();
        if (value == 1)
            audioSource = GameObject.Find("gold_sounds").GetComponent<AudioSource>();
        else
            audioSource = GameObject.Find("goldbig_sound").GetComponent<AudioSource>();

        if(!nitroGold && !emerald)
            nbrGold += value;

        // levelData must already be set above. The key joins level, "level" and idEmerald, e.g.
        // "4level2" for level 4 and id 2.
        if (emerald && PlayerPrefs.GetInt(levelData.level + "level"+idEmerald,0) == 1)
            gameObject.SetActive(false);
    }
    void Start()
    {
        Invoke("ActivateAnim", 0.1f + delay);
    }
	void FixedUpdate()
	{
        if (debug)
            return;

		if (inside)
		{
			Vector3 direction = (magnet.transform.position - myTransform.position).normalized;
            // Moves at 14 units per second; inside FixedUpdate, Time.deltaTime returns the fixed
            // step.
            rb.MovePosition(myTransform.position + direction * 14f * Time.deltaTime);

			// Within 1.4 units the piece is stopped, made kinematic and flagged taken, so it is
			// looted only once.
			if ((magnet.position - myTransform.position).magnitude < 1.4)
			{
                rb.velocity = Vector3.zero;
                rb.isKinematic = true;
                taken = true;
				inside = false;
                goldParticles.Play();
                audioSource.Play();
                if (nitroGold)
                    levelData.lootNitro(value);
                else if (!emerald)
                    levelData.lootGold(value, true);
                else if (emerald)
                    LootEmerald();

				goldModel.SetActive(false);
			}
		}
	}

    void LootEmerald()
    {
        PlayerPrefs.SetInt(levelData.level + "level" + idEmerald, 1);
        levelData.LootEmerald();
        Instantiate(goldCanvas, myTransform.position + new Vector3(0.5f, -0.3f, 0), Quaternion.identity);
    }

    void ActivateAnim()
    {
        goldAnim.enabled = (true);
    }

	void OnTriggerEnter(Collider other)
	{
		// The taken flag blocks a second pickup. Unparenting stops the parent's motion from
		// carrying the piece while it is pulled.
		if (other.gameObject.tag == "Player" && !taken && value == 1)
		{
			rb.isKinematic = false;
			inside = true;
			myTransform.parent = null;
		} else if (other.gameObject.tag == "Player" && !taken && value != 1)
        {
            Instantiate(goldCanvas, myTransform.position + new Vector3(0.5f, -0.3f, 0), Quaternion.identity);
            taken = true;
            goldParticles.Play();
            audioSource.Play();
            if (nitroGold)
                levelData.lootNitro(value);
            else if (!emerald)
                levelData.lootGold(value, true);
            else
                LootEmerald();
            goldModel.SetActive(false);
            // The delay leaves time for particles and sound before the whole object is
            // deactivated.
            Invoke("LateHide",2f);
        }

	}
    void LateHide()
    {
        myGo.SetActive(false);
    }
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player" && taken)
		{
		}
	}

}
