/*
 * Handles the player's world interactions each frame while the game is playing. A short raycast
 * from the camera picks a collectable or the rope trigger, and the item's value is added to the
 * matching count on Player. The craft buttons or the Q key turn sticks into torch fuel and roots
 * plus flint into rope. TorchOn and TorchOff set global lighting, and the torch switches off once
 * Player's fuel reaches zero. Pausing mutes the torch loop and freezes the particle system.
 */
using UnityEngine;
using UnityEngine.UI;

public class Interaction : MonoBehaviour
{
    private Controller Controller;
    public GameObject rope;
    public LayerMask collectableMask;
    public GameObject torch;
    public Material skyboxTorchOn;
    public Material skyboxTorchOff;

    public Light dirLight;

    public Button craft1;
    public Button craft2;
    public AudioSource torchSound;
    public AudioSource torchOff;



    private float torchVolume;
    public ParticleSystem ps;

    void Start()
    {        
        Controller = GetComponent<Controller>();
        // torchOn is cleared just before the check, so the scene starts with the TorchOff
        // lighting.
        Controller.Player.torchOn = false;

        // Stores the inspector volume so it can be restored after pausing sets the volume to zero.
        torchVolume = torchSound.volume;

        if (Controller.Player.torchOn)
        {
            TorchOn();
        }
        else
        {
            TorchOff();
        }
    craft1.onClick.AddListener(Craft1Torch);
    craft2.onClick.AddListener(Craft2Rope);
    }

    void Update()
    {
        if (Controller.Player.Stats.gameState == GameStates.playing){

            torchSound.volume = torchVolume;

            RaycastHit hit;

            // Reach is 1.2 units along the camera's forward axis, tested only against the layers
            // in collectableMask.
            if (Controller.Player.Cam != null && Physics.Raycast(Controller.Player.Cam.transform.position, Controller.Player.Cam.transform.forward, out hit, 1.2f, collectableMask))
            {
                if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.F) || Input.GetKeyDown(KeyCode.E)){
                    if ((hit.collider).tag == "ropeTrigger")
                    {
                        Rope();

                    }
                    else
                    {
                        // Expects the hit collider to sit on a child of the object that holds the
                        // Collectable component.
                        GameObject game = hit.collider.gameObject.transform.parent.gameObject;
                        Collectable col = game.GetComponent<Collectable>();

                        if (col.isCollectable)
                        {                            
                            switch (col.item)
                            {
                                case Items.root:
                                Debug.Log(col.value);
                                Controller.Player.root += col.value;
                                break;

                                case Items.mushroom:
                                Controller.Player.hunger += col.value;
                                break;

                                case Items.cherry:
                                Controller.Player.hunger += col.value;
                                break;

                                case Items.stick:
                                Controller.Player.stick += col.value;
                                break;

                                case Items.oil:
                                // Oil only adds fuel to a torch that is already burning; with the
                                // torch at 0 the oil is neither counted here nor consumed below.
                                if (Controller.Player.torch > 0f){
                                    Controller.Player.torch += col.value;
                                }
                                break;

                                case Items.flint:
                                Controller.Player.flint += col.value;
                                break;
                            }
                            if (col.item == Items.oil){
                                if (Controller.Player.torch > 0f){
                                    col.Collect();
                                }
                            }
                            else
                            {
                                col.Collect();
                            }
                        
                        }
                        else if (col.item == Items.cherry)
                        {   
                            // A cherry that was collected but not yet harvested gives its value,
                            // which Collect set to 1, as sticks.
                            Controller.Player.stick += col.value;
                            col.Harvest();
                        }
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.Q))
            {                
                Craft1Torch();
            }


            Torch();
        }

        if (Controller.Player.Stats.gameState == GameStates.paused){
            torchSound.volume = 0f;
        }

        var psMain = ps.main;
        if (Controller.Player.Stats.gameState == GameStates.playing || Controller.Player.Stats.gameState == GameStates.finished){
            psMain.simulationSpeed = 1f;            
        }
        else
        {
            psMain.simulationSpeed = 0f;            
        }
        

    }

    void FixedUpdate()
    {
        
    }
    

    public void Craft1Torch()
    {
        Debug.Log("c1");
        // Needs at least one stick and a fully spent torch. Example: stick 3 and torch 0 become
        // stick 2 and torch 20, which Player drains at 1 per second, giving about 20 seconds of
        // light.
        if (Controller.Player.stick >= 1 && Controller.Player.torch == 0f)
        {
            Controller.Player.stick--;
            Controller.Player.torch += 20f;
            Controller.Player.torchOn = true;
            TorchOn();
            Controller.Player.Stats.uiS.Play();
        }
    }

    public void Craft2Rope()
    {
        Debug.Log("c2");
        // Example: root 12 and flint 3 become root 2 and flint 1, plus one more rope.
        if (Controller.Player.root >= 10 && Controller.Player.flint >= 2)
        {
            Controller.Player.root -= 10;
            Controller.Player.flint -= 2;
            Controller.Player.rope++;
            Controller.Player.Stats.uiS.Play();
        }
    }

    private void Torch()
    {
        
        // Runs every playing frame, so the lighting switches off on the first frame the fuel has
        // been clamped to zero.
        if (Controller.Player.torchOn && Controller.Player.torch == 0f)
        {
            TorchOff();
        }
    }

    public void TorchOn()
    {
        Controller.Player.torchOn = true;
        // RenderSettings and the directional light are global, so these settings change the whole
        // scene.
        RenderSettings.skybox = skyboxTorchOn;
        RenderSettings.ambientLight = Color.grey / 4;
        RenderSettings.reflectionIntensity = 0.8f;
        RenderSettings.fog = true;
        RenderSettings.fogEndDistance = 40;        
        dirLight.intensity = 0.5f;
        torch.SetActive(true);        
    }

    public void TorchOff()
    {
        Controller.Player.torchOn = false;
        RenderSettings.skybox = skyboxTorchOff;
        RenderSettings.ambientLight = Color.black;
        RenderSettings.reflectionIntensity = 0f;
        RenderSettings.fog = true;
        RenderSettings.fogEndDistance = 30;
        dirLight.intensity = 0f;
        torch.SetActive(false);
    }

    void Rope()
    {
        
        // The rope count is only checked here and never spent. The first use sets the rope up, and
        // later uses lift the player.
        if(Controller.Player.rope >= 1)
        {
            if (!Controller.Player.Stats.isRopeSet)
            {
                Controller.Player.Stats.isRopeSet = true;
                rope.SetActive(true);
                Controller.Player.Stats.ropeSetS.Play();
            }
            else
            {
                // Only a player below height 30 is moved to the fixed top position; the sound
                // plays either way.
                if (Controller.Player.gameObject.transform.position.y < 30f)
                {
                    Controller.Player.gameObject.transform.position = new Vector3(22.5f, 32.3f, -3.7f);
                }
                Controller.Player.Stats.ropeUseS.Play();
                
            }
        }
    }
}
