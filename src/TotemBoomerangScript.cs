/*
 * Drives a totem enemy that turns toward the player while the player is inside its sphere trigger
 * and throws a boomerang at intervals. FixedUpdate turns it toward the player and starts Attack
 * whenever canAttack is set. Attack clears that flag before its first wait, so only one attack
 * runs at a time, and sets it again at the end of the cycle. Trigger enter stores the player's
 * transform and trigger exit clears playerIn; DisableEnemy and EnableEnemy switch the sphere
 * collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TotemBoomerangScript : MonoBehaviour
{
    public Animator boomerangAnim;


    Transform TotemTransform;

    Animator myAnimator;

    SphereCollider sphereCollider;

    bool playerIn;

    Transform playerTranform;

    Vector3 valuePlayer;

    string namePlayer = "Player";

    public float frequency = 3;

    bool canAttack = true;

    bool canRotate = true;

    void Awake()
    {
        sphereCollider = GetComponent<SphereCollider>();

        TotemTransform = transform;
        myAnimator = GetComponent<Animator>();
    }

    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (playerIn)
        {
            if (canRotate)
            {
                Quaternion targetRotation = Quaternion.LookRotation(playerTranform.position - TotemTransform.position);

                TotemTransform.rotation = Quaternion.Slerp(TotemTransform.rotation, targetRotation, Time.deltaTime * 4);

                // Keeps only the yaw, so the totem stays upright even when the player stands
                // higher or lower.
                TotemTransform.rotation = Quaternion.Euler(new Vector3(0, TotemTransform.rotation.eulerAngles.y, 0));
            }

            if (canAttack)
                StartCoroutine("Attack");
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

    IEnumerator Attack()
    {
        canAttack = false;

        yield return new WaitForSeconds(0.5f);

        myAnimator.CrossFade("Launch_Boomerang", 0.3f);
        boomerangAnim.CrossFade("attackBoomerang", 0.3f);

        yield return new WaitForSeconds(0.3f);

        canRotate = false;

        yield return new WaitForSeconds(1.2f);

        canRotate = true;

        myAnimator.CrossFade("Boomerange_Comeback", 0.3f);

        // A full cycle lasts 0.5 + 0.3 + 1.2 + frequency seconds; with the default 3, the next
        // throw can begin 5 seconds after the previous one started.
        yield return new WaitForSeconds(frequency);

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
        if (string.Compare(other.tag, namePlayer) == 0)
        {
            playerIn = false;
        }
    }
}
