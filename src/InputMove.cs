/*
 * Pushes the player rigidbody toward a target horizontal speed taken from key input. Controller
 * calls UpdateMove each fixed step. It turns the body to the camera's yaw unless the quest panel
 * is shown, and runs Move only in the playing or finished state. Move picks an acceleration from
 * grounding and input and applies crouch scaling. It then computes the horizontal velocity gap,
 * runs Jump, and adds a force proportional to that gap.
 */
using UnityEngine;

[System.Serializable]
public class InputMove : MonoBehaviour
{
    [HideInInspector] public Controller Controller;

    private GameObject body;

    public float _speedZ = 5f;
    public float _speedX = 4f, _sprintMultiZ = 1.2f;
    public float _speedAirAffect = 0.5f;
    public float _accelerationGround = 12f, _accelerationAir = 0.01f;
    public float accelerationMulti = 1f;
    public float sprintMultiZ;
    public bool debug = true;
    public Vector3 speedTarget;
    public bool ableToStand = true;

    public float _crouchingSpeedMulti = 0.4f, _standingSizeY = 1f, _crouchingSizeY = 0.4f;

    public float _levitateForce;
    public float acceleration;
    public bool isCrouching = false; 

    private void Awake()
    {
        Controller = GetComponent<Controller>();

        body = transform.Find("body").gameObject;

        // Gravity's velocity change per physics step, e.g. -9.81 × 0.02 = -0.1962 with Unity's
        // default gravity and fixed step.
        _levitateForce = Physics.gravity.y * Time.fixedDeltaTime;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    private void FixedUpdate()
    {

    }

    private void Rotate()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, GameObject.Find("Camera").transform.eulerAngles.y, 0);
    }
    private void Move()
    {
        if(Controller.Inputs.Shift)
            sprintMultiZ = _sprintMultiZ;
        else
            sprintMultiZ = 1f;

        if(Controller.States.isGrounded)
        {
            // While groundedT is at most two fixed steps (0.04 s at 0.02 s per step), air
            // acceleration still applies; full ground acceleration comes only after that.
            if(Controller.States.groundedT <= 2f * Time.fixedDeltaTime)
            {
                AirAcceleration();
            }
            else
                acceleration = _accelerationGround;
        }
        else
            AirAcceleration();

        if(Input.GetKey(KeyCode.C) || Input.GetKey(KeyCode.LeftControl))
        {
            isCrouching = true;
            body.transform.localScale = new Vector3(1f, _crouchingSizeY, 1f);
        }
        else if(isCrouching && ableToStand)
        {
            // Standing back up needs the key released and ableToStand true, which checkStand
            // clears while a ground-tagged collider overlaps its trigger.
            isCrouching = false;
            body.transform.localScale = new Vector3(1f, _standingSizeY, 1f);
        }

        // Holding forward with Shift gives 5 × 1.2 = 6 units/s along the body's forward; crouching
        // then cuts it to 6 × 0.4 = 2.4.
        speedTarget = transform.right * Controller.Inputs.inputKeys.x * _speedX + transform.forward * Controller.Inputs.inputKeys.y * _speedZ * sprintMultiZ;
        
        if(isCrouching)
            speedTarget *= _crouchingSpeedMulti;

        // Only x and z form the gap, so vertical velocity from gravity or jumps is not opposed by
        // this force.
        Vector3 speedDif = new Vector3(speedTarget.x - Controller.rb.velocity.x, 0f, speedTarget.z - Controller.rb.velocity.z);
        
        Controller.Jump.UpdateJump();

        // accelerationMulti scales only this step's force and is reset to 1 right after, so any
        // change to it lasts one step.
        acceleration *= accelerationMulti;

        Controller.rb.AddForce(speedDif * acceleration);

        accelerationMulti = 1.0f;
    }

    public void AirAcceleration()
    {
        // With no keys held the small 0.01 value nearly keeps airborne momentum; with keys held
        // air control is 0.5 × 12 = 6 by default.
        if(Controller.Inputs.inputKeys.x == 0f && Controller.Inputs.inputKeys.y == 0f)
            acceleration = _accelerationAir;
        else
            acceleration = _speedAirAffect * _accelerationGround;

        if(isCrouching)
            acceleration *= _crouchingSpeedMulti;
    }

    public void UpdateMove()
    {
        if(!Controller.Player.Stats.questP.activeSelf)
            Rotate();
        
        if(Controller.Player.Stats.gameState == GameStates.playing || Controller.Player.Stats.gameState == GameStates.finished)
            Move();   
    }
}
