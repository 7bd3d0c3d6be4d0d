/*
 * Holds the player's survival values and inventory counts. While StatsMain reports playing, it
 * drains torch, warmth and hunger, drives the step sounds and camera animation, and ends the game
 * when warmth or hunger reaches zero or on a deadly landing or collision. Other states only pause
 * or mute the sounds and freeze the camera animation. FixedUpdate copies the values into text
 * fields, while components such as Interaction and healZone change the counts and flags directly.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


[SelectionBase]
public class Player : MonoBehaviour
{ 
    [HideInInspector]public StatsMain Stats;
    [HideInInspector]public Controller Controller;
    [HideInInspector]public GameObject Cam;

    [Header ("sounds, animations")]
    [SerializeField] private AudioSource stepsS;
    [SerializeField] private AudioSource stepsWetS;
    [SerializeField] private AudioSource deathSound;
    [SerializeField] private AudioSource deathBreakSound;
    [SerializeField] private AudioSource deathWetSound;
    [SerializeField] private Animator camAnim;

    [Header ("components: rb, m")]
    [HideInInspector]
    public GameObject UI;
    
    // bools
    public bool cheats;

    public bool dieOnLand;
    public bool wetDeath;
    public bool wetWalk;
    public bool inSaveZone;


    [Header ("stats values")]
    //torch
    public float torch;
    public bool torchOn;
    //warmth
    public bool isFreezing;
    public float warm = 100;
    //hunger
    public float hunger = 100;

    public int root;
    public int stick;
    public int flint;
    public int rope;

    [Header ("Stats Items")]
    public TMP_Text stickT;
    public TMP_Text rootT;
    public TMP_Text flintT;
    public TMP_Text ropeT;
    public TMP_Text torchT;
    public TMP_Text warmT;
    public TMP_Text hungerT;    

    void Awake()
    {
        // These lookups depend on scene objects named Stats, PlayerUI and Camera.
        Stats = GameObject.Find("Stats").GetComponent<StatsMain>();
        Controller = GetComponent<Controller>();
        UI = GameObject.Find("PlayerUI");
        Cam = GameObject.Find("Camera");
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //cheat
        if (cheats)
        {
            // Resets every value each frame while cheats is set, so any spending is undone on the
            // next frame.
            torch = 100;
            warm = 100;
            hunger = 100;
            stick = 100;
            root = 100;
            flint = 100;
            rope = 100;
        }

        switch (Stats.gameState){
            // A state with no case below skips all of this frame's logic.
            default: return;

            case GameStates.playing:

                if (GameObject.Find("PLayerUI"))
                {
                    GameObject.Find("PLayerUI").SetActive(true);
                }

                Vector3 velocity = Controller.rb.velocity;
                // Only horizontal speed counts as walking, so falling or jumping alone plays no
                // steps.
                velocity = new Vector3(Controller.rb.velocity.x ,0 , Controller.rb.velocity.z);

                // Steps and sprinting need ground contact, horizontal speed above half of
                // runSDelay, and a held movement key.
                if (Controller.States.isGrounded && velocity.magnitude > 0.5f * Stats.runSDelay)
                {     
                    if(Controller.Inputs.inputKeys.x != 0 || Controller.Inputs.inputKeys.y != 0)
                    {
                        if (Controller.Inputs.Shift)
                        {
                            Controller.States.isSprinting = true;
                        }
                        else
                        {
                            Controller.States.isSprinting = false;
                        }
                        
                        // Exactly one of the two step loops is unpaused, chosen by wetWalk.
                        if (wetWalk)
                        {
                            stepsS.Pause();
                            stepsWetS.UnPause();
                        }
                        else
                        {
                            stepsS.UnPause();
                            stepsWetS.Pause();
                        }
                        camAnim.SetBool("idle", false);
                        camAnim.SetBool("run", true);
                    }

                    else
                    {
                        stepsS.Pause();
                        stepsWetS.Pause();
                        camAnim.SetBool("run", false);
                        camAnim.SetBool("idle", true);
                    }
                }
                else
                {
                    stepsS.Pause();
                    stepsWetS.Pause();
                    camAnim.SetBool("run", false);
                    camAnim.SetBool("idle", true);
                }

                // Fuel falls by 1 per second, so 20 crafted units last about 20 seconds.
                torch -= 1f * Time.deltaTime;

                if (!inSaveZone)
                {
                    // Outside a save zone, warmth changes per second by -4, by +8 more with the
                    // torch on and by -12 more when freezing. Example: torch on and not freezing
                    // gives +4; freezing with the torch off gives -16, emptying 100 warmth in 6.25
                    // seconds.
                    warm -= 4 * Time.deltaTime;
                    if (torchOn)
                    {
                        warm += 8 * Time.deltaTime;
                    }
                    if (isFreezing)
                    {
                        warm -= 12 * Time.deltaTime;
                    }
                    
                }

                if (Controller.States.isSprinting)
                {
                    // Sprinting doubles hunger loss and adds 1 warmth per second, even inside a
                    // save zone.
                    hunger -= 2 * Time.deltaTime;
                    warm += 1f * Time.deltaTime;
                }
                else
                {
                    hunger -= 1 * Time.deltaTime;
                }

                // Clamping to the 0 to 100 range is what lets the exact zero checks below ever
                // match.
                torch = Mathf.Clamp(torch, 0, 100);

                warm = Mathf.Clamp(warm, 0, 100);
                hunger = Mathf.Clamp(hunger, 0, 100);

                //death
                if (dieOnLand && Controller.States.isGrounded)
                {
                    // Touching ground while dieOnLand is set ends the game.
                    deathBreakSound.Play();
                    Stats.End();
                }

                if (warm == 0 || hunger == 0)
                {
                    deathSound.Play();
                    Stats.End();
                }

                camAnim.speed = 1f;

                break;

            case GameStates.paused:
                stepsS.Pause();
                stepsWetS.Pause();
                camAnim.speed = 0f;
                break;

            case GameStates.ended:
                stepsS.Pause();
                stepsWetS.Pause();
                camAnim.speed = 0f;
                break;

            case GameStates.finished:
                camAnim.speed = 0f;
                break;

            case GameStates.cutscene:
                // Steps are muted through their volume during cutscenes, not paused.
                stepsS.volume = 0f;
                stepsWetS.volume = 0f;
                camAnim.speed = 0f;
                break;
        }
    }

    void FixedUpdate()
    {
        //text ui
        torchT.text = string.Format("{0}", (int)torch);
        // The int casts truncate, so a warmth of 19.7 shows as 19.
        warmT.text = string.Format("{0}", (int)warm);
        hungerT.text = string.Format("{0}", (int)hunger);
        stickT.text = string.Format("Stick x{0}", stick);
        rootT.text = string.Format("Root x{0}", root);
        flintT.text = string.Format("Flint x{0}", flint);
        ropeT.text = string.Format("Rope x{0}", rope);
    }

    public void Active(bool active)
    {
        UI.SetActive(active);
        Cam.SetActive(active);
        gameObject.SetActive(active);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (dieOnLand)
        {
            if (collision.transform.tag == "spike")
            {
                deathBreakSound.Play();
                Stats.End();
            }
        }

        // deadWater ends the game on any contact, while spikes only do so when dieOnLand is set.
        if (collision.transform.tag == "deadWater")
        {
            deathWetSound.Play();
            Stats.End();
        }
    }
}
