/*
 * When the player enters this trigger, it switches the lighting and then teleports the player to
 * the destination and camera positions. If active is set, the current light turns off and the new
 * light and particles turn on; otherwise the reverse happens. GetBackLight restores the first
 * arrangement, and the teleport particles are started through a zero-delay Invoke.
 */
using UnityEngine;

public class TeleportDarknessScript : MonoBehaviour {
    public Transform destination;
    public Transform destination_camera;
    public GameObject currLight,
                      newLight,
                      particles;

    public bool active;

    public ParticleSystem particlesTeleport;

	void Start () 
    {
    }
	
	void Update () 
    {
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            if(active)
            {
                currLight.SetActive(false);
                newLight.SetActive(true);
                particles.SetActive(true);
            }else
            {
                currLight.SetActive(true);
                newLight.SetActive(false);
                particles.SetActive(false);
            }

            Invoke("lateParticles", 0);

            other.GetComponent<PlayerController>().ForceTeleport(destination.position, destination_camera.position);
        }
    }

    public void GetBackLight()
    {
        currLight.SetActive(true);
        newLight.SetActive(false);
        particles.SetActive(false);
    }

    void lateParticles()
    {
        particlesTeleport.Play();
    }
}
