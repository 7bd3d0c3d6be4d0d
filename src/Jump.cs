/*
 * Applies a jump while the jump input is held. Three conditions gate it: grounded or coyote state
 * from States, a cooldown counting down, and a post-jump delay counting up.
 */
using UnityEngine;

[System.Serializable]
public class Jump : MonoBehaviour
{
    #region  
    private Controller Controller;
    Rigidbody rb;
    public float _velocityY = 4;
    public float _velocityExtraXmulti = 0.1f;
    public bool able;
    public float coolDownT;
    public float _coolDownT = 0.1f;
    public float afterJumpT;
    public float _afterJumpT = 0.06f;
    public bool debug = true; 
    #endregion
    void Start()
    {
        Controller = GetComponent<Controller>();
        afterJumpT = _afterJumpT;
    }

    void FixedUpdate()
    {
        
    }
    public void FrameFirst()
    {
        able = false;
        coolDownT = _coolDownT;
        // Zeroing the delay, the grounded and coyote flags and the coyote timer stops the
        // following physics steps from jumping again before the delay refills.
        afterJumpT = 0;
        Controller.States.isGroundedCoyote = false;
        Controller.States.isGroundedAll = false;
        Controller.States.coyoteGroundT = 0;
        Controller.Move.AirAcceleration();
        Controller.rb.velocity = new Vector3(Controller.rb.velocity.x, _velocityY, Controller.rb.velocity.z);

    }

    

    public void UpdateJump()
    {
        coolDownT = Mathf.Clamp(coolDownT - Time.fixedDeltaTime, 0, _coolDownT);
        // The clamp's upper bound pins afterJumpT exactly to _afterJumpT, which is what lets the
        // equality check below pass.
        afterJumpT = Mathf.Clamp(afterJumpT + Time.fixedDeltaTime, 0, _afterJumpT);

        able = Controller.States.isGroundedAll && coolDownT == 0 && afterJumpT == _afterJumpT;
        if (Controller.Inputs.Jump && Controller.Jump.able)
        {
            FrameFirst();
        }

    }
    public void ResetOnTouch()
    {
        coolDownT = 0;
    }
}
