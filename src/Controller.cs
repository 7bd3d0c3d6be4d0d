/*
 * Hub on the player that caches its sibling components and runs the fixed-step loop. Each
 * FixedUpdate reads input, acts on the game state from Player.Stats, stores that state as the last
 * one, then ends the input frame. Pause freezes the rigidbody. On the playing-to-paused step it
 * saves position and velocities, and each later paused step pins it there. The paused-to-playing
 * step restores them.
 */
using UnityEngine;

[SelectionBase]
public class Controller : MonoBehaviour
{
    [HideInInspector] public Inputs Inputs;
    [HideInInspector] public Rigidbody rb;
    [HideInInspector] public Player Player;
    [HideInInspector] public States States;
    [HideInInspector] public InputMove Move;
    [HideInInspector] public Jump Jump;

    /// <summary>
    /// Starting as cutscene means the first move into playing skips the restore branch, which needs
    /// values saved by a pause.
    /// </summary>
    public GameStates gameStateLast = GameStates.cutscene;
    private Vector3 pausedPos;
    private Vector3 pausedVel;
    private Vector3 pausedRotVel;

    private void Awake()
    {
        Inputs = GetComponent<Inputs>();
        rb = GetComponent<Rigidbody>();
        Player = GetComponent<Player>();
        States = GetComponent<States>();
        Move = GetComponent<InputMove>();
        Jump = GetComponent<Jump>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        // Input is read before the state switch and ended after it, so every branch sees this
        // step's input.
        Inputs.InputRead();

        switch(Player.Stats.gameState)
        {
            case GameStates.playing:
                // Restores only when coming straight from paused, using the values captured when
                // the pause began.
                if(gameStateLast == GameStates.paused)
                {
                    rb.useGravity = true;
                    rb.transform.position = pausedPos;
                    rb.velocity = pausedVel;
                    rb.angularVelocity = pausedRotVel;
                }

                Move.UpdateMove();
                break;
            case GameStates.paused:
                if(gameStateLast == GameStates.playing)
                {
                    rb.useGravity = false;
                    pausedPos = rb.transform.position;
                    pausedVel = rb.velocity;
                    pausedRotVel = rb.angularVelocity;
                }
                else
                {
                    // Each later paused step puts the body back at the saved spot with zero
                    // velocity, so collisions or forces cannot drift it.
                    rb.transform.position = pausedPos;
                    rb.velocity = Vector3.zero;
                    rb.angularVelocity = Vector3.zero;
                }
                break;
            case GameStates.finished:
                Move.UpdateMove();
                break;
            case GameStates.cutscene:
                break;
        }

        gameStateLast = Player.Stats.gameState;
        Inputs.InputEnd();
    }
}
