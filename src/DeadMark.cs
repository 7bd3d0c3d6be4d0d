/*
 * Trigger that marks the player to die on landing when a Player-tagged object enters it.
 */
using UnityEngine;

public class DeadMark : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Player")
            GameObject.Find("Player").GetComponent<Player>().dieOnLand = true;
    }
}
