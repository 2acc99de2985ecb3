/*
 * Runs a spike trap loop: after an optional start delay it waits, plays a warning, then turns on
 * the box collider with the attack animation, and restarts. DisableEnemy cancels pending invokes,
 * stops the loop, returns to the wait pose and disables the component. EnableEnemy restarts the
 * loop after the delay only if emptyGO is active in the hierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrapSpikeScript : MonoBehaviour 
{

    public float attackFrequency = 5f,
                 timeBeforeAttack = 0.3f,
                 timeOut = 2f,
                 delay = 0f;

    public GameObject emptyGO;

    public BoxCollider boxCollider;

    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }


    void Start()
    {
        Invoke("DelayLaunch", delay);
    }

    void Update()
    {
    }

    public void DisableEnemy()
    {
        CancelInvoke();
        anim.CrossFade("TrapWait", 0.3f);
        boxCollider.enabled = false;

        StopCoroutine("AttackCycle");

        enabled = false;
    }

    public void EnableEnemy()
    {
        if(emptyGO.activeInHierarchy)
        {
            Invoke("DelayLaunch", delay);
        }
        enabled = true;
    }


    void DelayLaunch()
    {
         StartCoroutine("AttackCycle");
    }

    IEnumerator AttackCycle()
    {
        anim.CrossFade("TrapWait", 1f);
        boxCollider.enabled = false;

        yield return new WaitForSeconds(attackFrequency);

        anim.CrossFade("trapBeforeAttack", 0.3f);

        yield return new WaitForSeconds(timeBeforeAttack);

        boxCollider.enabled = true;
        anim.CrossFade("TrapAttack", 0.05f);

        yield return new WaitForSeconds(timeOut);

        // With the default values one cycle lasts 5 + 0.3 + 2 = 7.3 seconds, and the collider is
        // on for the last 2.
        StartCoroutine("AttackCycle");
    }
}
