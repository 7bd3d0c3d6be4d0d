/*
 * Trigger component whose enter handler is empty, so entering it has no effect.
 */
using UnityEngine;

public class WetDeath : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {

    }
}
