/*
 * Updates grounded, coyote and grounded-time state for the jump logic once per physics step;
 * isGrounded itself is set elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class States : MonoBehaviour
{
    private Controller Controller;
    [Header ("Actual States")]
    public bool isGroundedAll;
    public bool isGrounded;
    public bool isGroundedCoyote;
    public float coyoteGroundT;
    public float _coyoteGroundT = 0.15f;
    public float coyoteSideT;
    public float _coyoteSideT = 0.1f;
    public float groundedT;
    public bool isSprinting;


    void Awake()
    {       
        Controller = GetComponent<Controller>();
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void FixedUpdate()
    {
        IsGrounded();
    }

    public void IsGrounded()
    {
        // grounded
        if (isGrounded)
        {
            isGroundedCoyote = false;
            // Each grounded step refills the coyote window and clears the jump cooldown.
            Controller.States.coyoteGroundT = Controller.States._coyoteGroundT;
            Controller.Jump.coolDownT = 0;
        }
        else
        {
            // coyote jumping
            if (Controller.States.coyoteGroundT > 0)
            {
                isGroundedCoyote = true;
                // Example: with a 0.02 fixed step, the 0.15 window keeps isGroundedCoyote true for
                // about eight steps after leaving the ground. Jump.FrameFirst zeroes this timer,
                // so a jump grants no coyote time.
                Controller.States.coyoteGroundT = Mathf.Clamp(Controller.States.coyoteGroundT - Time.fixedDeltaTime, 0, Controller.States.coyoteGroundT);
            }
            else
            {
                Controller.States.isGroundedCoyote = false;
            }
        }
        isGroundedAll = isGrounded || isGroundedCoyote;

        if(isGrounded)
        {
            Controller.Jump.ResetOnTouch();
        }

        // grounded time
        if (isGrounded)
        {
            groundedT += Time.fixedDeltaTime;
        }
        else
        {
            // Reset while airborne, so groundedT measures only the current stretch of ground
            // contact.
            groundedT = 0;
        }
    }
}
