/*
 * Trigger that calls StatsMain.Finish on the Stats object the first time a Player-tagged object
 * enters; the was flag blocks repeats.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    private bool was;
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Player" && !was)
        {
            was = true;
            GameObject.Find("Stats").GetComponent<StatsMain>().Finish();
        }
    }
}
