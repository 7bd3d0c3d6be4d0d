/*
 * Keeps a camera rig turning with the mouse and easing after the player's head. Awake looks up the
 * Controller and the head transform under the object named Player. Start seeds the pitch/yaw pair
 * from the player's rotation. Each Update first takes sensitivity from the player's Stats. It
 * applies mouse movement only while the game state is playing and the quest panel is hidden, then
 * moves the rig toward the head.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
    [HideInInspector] public Controller Controller;
    private Inputs Inputs;

    private Transform head;
    private Transform cam;
    [SerializeField] private Vector3 offset = new Vector3(0f, 0f, 0f);
    [SerializeField] private float _camSpeed = 50f;

    public float _sens = 2f;
    private float sens = 0.5f;
    [SerializeField] private Vector2 rot = Vector2.zero;

    private void Awake()
    {
        Controller = GameObject.Find("Player").GetComponent<Controller>();

        cam = transform.GetChild(0);
        
        head = GameObject.Find("Player").transform.Find("body").Find("head");
    }

    // Start is called before the first frame update
    void Start()
    {
        rot = new Vector2(GameObject.Find("Player").transform.rotation.eulerAngles.x, GameObject.Find("Player").transform.rotation.eulerAngles.y);

        sens = PlayerPrefs.GetFloat("sens");
    }

    // Update is called once per frame
    void Update()
    {
        sens = Controller.Player.Stats.sens;

        switch(Controller.Player.Stats.gameState)
        {
            case GameStates.cutscene:
                break;
            case GameStates.playing:
                if(!Controller.Player.Stats.questP.activeSelf)
                {
                    // Mouse y is negated so moving the mouse up lowers pitch; with sens 0.5 and
                    // _sens 2, a mouse x of 3 adds 3 degrees of yaw.
                    rot += sens * _sens * new Vector2(-Controller.Inputs.inputMouse.y, Controller.Inputs.inputMouse.x);
                    // Pitch stays within -80 to 85 degrees so the view cannot flip over; yaw is
                    // left unbounded.
                    rot = new Vector2(Mathf.Clamp(rot.x, -80, 85), rot.y);
                    transform.rotation = Quaternion.Euler(rot.x, rot.y, 0f);
                }
                break;
        }
        
        // The lerp factor grows with the square root of the gap: at distance 4, _camSpeed 50 and
        // deltaTime 0.02 it is 50 × 2 × 0.02 = 2, which Vector3.Lerp clamps to 1, snapping onto
        // the target.
        if(head != null)
            transform.position = Vector3.Lerp(transform.position, head.position + offset, _camSpeed * Mathf.Pow(Vector3.Distance(transform.position, head.position + offset), 0.5f) * Time.deltaTime);
    }
}
