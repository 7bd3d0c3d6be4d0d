/*
 * Reads movement axes, mouse deltas and three configurable key groups every frame into public
 * fields that other components read.
 */
using System.Collections.Generic;
using UnityEngine;
public class Inputs : MonoBehaviour
{
    public Vector2 inputKeys = Vector2.zero;
    public Vector2 inputMouse = Vector2.zero;
    public List<KeyCode> KeyJump = new List<KeyCode> {KeyCode.Space};
    public bool JumpDown;
    public bool Jump;
    public bool JumpUp;
    public List<KeyCode> KeyShift = new List<KeyCode> {KeyCode.LeftShift, KeyCode.RightShift};
    public bool ShiftDown;
    public bool Shift;
    public bool ShiftUp;
    public List<KeyCode> KeyReset = new List<KeyCode> {KeyCode.R};
    public bool ResetDown;
    public bool Reset;
    public bool ResetUp;

    void Update()
    {
        InputRead();
    }
    void FixedUpdate()
    {
    }

    public void InputRead()
    {
        // Raw axes give -1, 0 or 1 from keys with no smoothing, while the mouse values use the
        // smoothed GetAxis.
        inputKeys = new Vector2 (Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        inputKeys.x = Input.GetAxisRaw("Horizontal");
        inputKeys.y = Input.GetAxisRaw("Vertical");
        inputMouse.x = Input.GetAxis("Mouse X");
        inputMouse.y = Input.GetAxis("Mouse Y");
        // Each flag turns true if any key in its list matches; an empty list leaves that group's
        // flags false.
        for (int i = 0; i < KeyJump.Count; i++)
        {
            if (Input.GetKeyDown(KeyJump[i]))
            {
                // Nothing in this method sets the flags back to false, so a press stays recorded
                // across frames until InputEnd clears it.
                JumpDown = true;
            }
            if (Input.GetKey(KeyJump[i]))
            {
                Jump = true;
            }
            if (Input.GetKeyUp(KeyJump[i]))
            {
                JumpUp = true;
            }
        }
        for (int i = 0; i < KeyShift.Count; i++)
        {
            if (Input.GetKeyDown(KeyShift[i]))
            {
                ShiftDown = true;
            }
            if (Input.GetKey(KeyShift[i]))
            {
                Shift = true;
            }
            if (Input.GetKeyUp(KeyShift[i]))
            {
                ShiftUp = true;
            }
        }
        for (int i = 0; i < KeyReset.Count; i++)
        {
            if (Input.GetKeyDown(KeyReset[i]))
            {
                ResetDown = true;
            }
            if (Input.GetKey(KeyReset[i]))
            {
                Reset = true;
            }
            if (Input.GetKeyUp(KeyReset[i]))
            {
                ResetUp = true;
            }
        }
    }

    /// <summary>
    /// Clears all nine button flags; the axis and mouse values need no clearing because each read
    /// overwrites them.
    /// </summary>
    public void InputEnd()
    {
        JumpDown = false;
        Jump = false;
        JumpUp = false;
        ShiftDown = false;
        Shift = false;
        ShiftUp = false;
        ResetDown = false;
        Reset = false;
        ResetUp = false;        
    }
}
