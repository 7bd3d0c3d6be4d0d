/*
 * Trigger that gates standing up in InputMove: ableToStand is false while a ground-tagged collider
 * overlaps it and true once one exits.
 */
using UnityEngine;

public class checkStand : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if(other.tag == "ground")
            GameObject.Find("Player").GetComponent<Controller>().Move.ableToStand = false;
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "ground")
            GameObject.Find("Player").GetComponent<Controller>().Move.ableToStand = true;
    }
}
