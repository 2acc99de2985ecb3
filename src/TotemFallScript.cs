/*
 * Drives a totem enemy that turns toward the player inside its sphere trigger and falls onto the
 * ground again and again. FixedUpdate turns the assigned totem transform toward the player and
 * starts Fall whenever canAttack is set. Fall clears that flag at once and sets it again only at
 * its end, so two falls never overlap. During a fall the box collider is on only for the half
 * second around the Attack cross-fade, ground particles play, and the totem rises after timeGetUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TotemFallScript : MonoBehaviour {
    public Transform TotemTransform;

    public Animator myAnimator;

    public BoxCollider myCollider;

    SphereCollider sphereCollider;

    bool playerIn;

    Transform playerTranform;

    Vector3 valuePlayer;

    string namePlayer = "Player";

    public float timeFall = 3f;

    public float timeGetUp = 3f;

    bool canAttack = true;

    bool canRotate = true;

    public ParticleSystem groundParticles;

    void Awake()
    {
        sphereCollider = GetComponent<SphereCollider>();
    }

	// Use this for initialization
	void Start () 
    {
	}

    void FixedUpdate()
    {
        if(playerIn)
        {
            if(canRotate)
            {
                Quaternion targetRotation = Quaternion.LookRotation(playerTranform.position - TotemTransform.position);

                TotemTransform.rotation = Quaternion.Slerp(TotemTransform.rotation, targetRotation, Time.deltaTime * 4);

                TotemTransform.rotation = Quaternion.Euler(new Vector3(0, TotemTransform.rotation.eulerAngles.y, 0));
            }

            if(canAttack)
                StartCoroutine("Fall");
        }
    }


    public void DisableEnemy()
    {
        sphereCollider.enabled = false;
    }

    public void EnableEnemy()
    {
        sphereCollider.enabled = true;
    }

    IEnumerator Fall()
    {
        canAttack = false;

        // The wait comes before the fall, so the player has timeFall seconds after entering before
        // the first collider window opens.
        yield return new WaitForSeconds(timeFall);

        myCollider.enabled = true;
        myAnimator.CrossFade("Attack", 0.3f);

        yield return new WaitForSeconds(0.25f);

        canRotate = false;

        yield return new WaitForSeconds(0.25f);

        myCollider.enabled = false;

        groundParticles.Play();

        yield return new WaitForSeconds(timeGetUp);

        myAnimator.CrossFade("Rise", 0.3f);

        yield return new WaitForSeconds(1f);

        // With the default values a cycle takes 3 + 0.25 + 0.25 + 3 + 1 = 7.5 seconds before
        // turning and the next fall resume.
        canRotate = true;
        canAttack = true;

    }


    void OnTriggerEnter(Collider other)
    {
        if (!enabled)
            return;

        if (string.Compare(other.tag, namePlayer) == 0)
        {
            playerTranform = other.transform;
            playerIn = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(string.Compare(other.tag, namePlayer) == 0)
        {
            playerIn = false;
        }
    }
}
