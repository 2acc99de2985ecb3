/*
 * While enabled, this trigger hits the player through PlayerController.hit, passing this object's
 * name, and calls DieFromElement on any layer-15 collider that has CrabeScript.
 */
using UnityEngine;

public class TriggerKillScript : MonoBehaviour
{
    string namePlayer = "Player";

    void Start()
    {
    }

    public void DisableEnemy()
    {
        enabled = false;
    }

    public void EnableEnemy()
    {
        enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Unity still sends trigger messages to a disabled component, so DisableEnemy depends on
        // this check.
        if (!enabled)
            return;

        if (string.Compare(other.tag, namePlayer) == 0)
        {
            other.GetComponent<PlayerController>().hit(true, transform.name);
        }

        if (other.gameObject.layer == 15 && other.GetComponent<CrabeScript>())
        {
            other.GetComponent<CrabeScript>().DieFromElement();
        }
    }
}
