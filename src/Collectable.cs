/*
 * Tracks one pickup through a collect and regrow cycle. Collect hides it and starts a countdown,
 * Update runs the countdown only while StatsMain reports playing, and Regrowth restores the pickup
 * once the timer reaches zero. Cherries have a second stage: after Collect the trigger stays on
 * with value 1 so Harvest can take it. Flint is removed for good.
 */
using UnityEngine;

[SelectionBase]
public class Collectable : MonoBehaviour
{
    private StatsMain Stats;
    public Items item;
    public bool isCollectable = true;
    public bool isCollected = false;
    private bool alive = true;
    public GameObject trigger, collectable, main, col;
    [SerializeField] private int _value;
    [HideInInspector]public int value;
    public float _regrowthTime;
    public float _regrowthHarvestTime;
    private float regrowthTime;
    private AudioSource sound;
    private AudioSource soundHarvest;

    // Start is called before the first frame update
    void Start()
    {
        Stats = GameObject.Find("Stats").GetComponent<StatsMain>();
        // value is the live yield copied from the serialized _value; cherries lower it to 1 in
        // Collect and Regrowth copies _value back.
        value = _value;

        if (transform.Find("sound")){
            sound = transform.Find("sound").GetComponent<AudioSource>();

            if (item == Items.cherry)
            {
                soundHarvest = transform.Find("soundHarvest").GetComponent<AudioSource>();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Stats.gameState == GameStates.playing)
        {
            // Counts down toward zero and never goes below it; a timer already at zero stays at
            // zero.
            regrowthTime = Mathf.Clamp(regrowthTime - Time.deltaTime, 0, regrowthTime);

            if(regrowthTime == 0 && !isCollectable)
            {
                Regrowth();
            }
        }
    }

    public void Collect()
    {
        isCollectable = false;
        isCollected = true;
        regrowthTime = _regrowthTime;

        if (item == Items.cherry)
        {
            // The trigger stays active so a collected cherry can still be aimed at and harvested,
            // and the harvest then yields this value of 1.
            value = 1;
        }
        else
        {
            trigger.SetActive(false);
        }

        if (item == Items.flint)
        {
            // Clearing alive makes Regrowth do nothing, so flint never comes back.
            alive = false;
            Destroy(transform.Find("Flint").gameObject);
            Destroy(transform.Find("trigger").gameObject);

        }
        if (collectable != null)
        {
            collectable.SetActive(false);
        }
        
        sound.Play();
    }

    public void Harvest()
    {
        // Harvest restarts the countdown with its own time, so the regrowth delay after a harvest
        // can differ from the one after a plain collect.
        regrowthTime = _regrowthHarvestTime;
        trigger.SetActive(false);
        main.SetActive(false);
        col.SetActive(false);
        soundHarvest.Play();
        
    }

    void Regrowth()
    {
        if (alive)
        {
            isCollectable = true;
            if (item == Items.cherry)
            {
                value = _value;
                trigger.SetActive(true);
                main.SetActive(true);
                col.SetActive(true);                
            }
            trigger.SetActive(true);


            if (collectable != null){
                collectable.SetActive(true);
            }
        }
    }
}
