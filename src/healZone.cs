/*
 * Sets inSaveZone on the object named Player while a collider tagged Player stays in this trigger
 * and clears it on exit, which stops Player's warmth drain.
 */
using UnityEngine;

public class healZone : MonoBehaviour
{
    void OnTriggerStay(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player>().inSaveZone = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player>().inSaveZone = false;
        }
    }
}
