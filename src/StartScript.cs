/*
 * When the player enters this trigger before the level timer has started, it plays the pistol
 * sound, particles and "fire" animation and starts the shared timer. Later entries do nothing.
 */
using UnityEngine;

public class StartScript : MonoBehaviour
{

    public Animator gunAnim;
    public ParticleSystem playParticles;


    AudioSource pistolAudio;

    LevelDataScript levelData;

	// Use this for initialization
	void Awake () 
    {
        // Needs a scene object named LevelData that carries LevelDataScript, or this line throws.
        levelData = GameObject.Find("LevelData").GetComponent<LevelDataScript>();

        pistolAudio = GetComponent<AudioSource>();
	}
	
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}


    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            if (levelData.TimerStart == false)
            {
                pistolAudio.Play();

                playParticles.Play();

                gunAnim.Play("fire");

                levelData.StartTimer();
            }
        }
    }
}
