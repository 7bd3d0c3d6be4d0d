/*
 * Trigger that reloads build index 1 when a collider tagged ground enters it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class checkMapFall : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "ground")
            SceneManager.LoadScene(1);
    }
}
