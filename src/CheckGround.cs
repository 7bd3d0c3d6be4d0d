/*
 * Trigger that sets the player Controller's isGrounded flag: true on entering or staying in a
 * ground-tagged collider, false on leaving one.
 */
using UnityEngine;

public class CheckGround : MonoBehaviour
{
    private void OnTriggerEnter(Collider collision)
    {
        if(collision.tag == "ground")
            GameObject.Find("Player").GetComponent<Controller>().States.isGrounded = true;
    }

    /// <summary>
    /// Stay re-asserts the flag each physics step, so after leaving one ground collider while
    /// touching another, the flag is true again on the next step.
    /// </summary>
    private void OnTriggerStay(Collider collision)
    {
        if(collision.tag == "ground")
        GameObject.Find("Player").GetComponent<Controller>().States.isGrounded = true;
    }

    private void OnTriggerExit(Collider collision)
    {
        if(collision.tag == "ground")
            GameObject.Find("Player").GetComponent<Controller>().States.isGrounded = false;
    }
}
