using UnityEngine;

public class SoundsSouces : MonoBehaviour
{
    private Controller Controller;
    // Start is called before the first frame update
    void Start()
    {
        // Expects a Controller on the same GameObject. GetComponent returns null otherwise.
        Controller = GetComponent<Controller>();
    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
