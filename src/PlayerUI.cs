using UnityEngine;
using UnityEngine.UI;

public class PlayerUI : MonoBehaviour
{

    


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Hides this UI once an object named "PLayer" is found but is inactive. If none is found,
        // nothing changes.
        if (GameObject.Find("PLayer") != null)
        {
            if(!GameObject.Find("PLayer").activeInHierarchy)
            {
                gameObject.SetActive(false);
            }
        }
            
        
    }
}
