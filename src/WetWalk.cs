/*
 * Trigger that keeps the player's wetWalk flag true while a Player-tagged object stays inside and
 * sets it false when that object exits.
 */
using UnityEngine;

public class WetWalk : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player>().wetWalk = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player>().wetWalk = false;
        }
    }
}
