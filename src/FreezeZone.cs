/*
 * Trigger that keeps the player's isFreezing flag true while a Player-tagged object stays inside
 * and clears it when that object leaves.
 */
using UnityEngine;

public class FreezeZone : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player>().isFreezing = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player>().isFreezing = false;
        }
    }
}
