/*
 * Holds the level's game state and the UI around it. Update turns key presses into state changes.
 * R or the end of the intro animation leaves the cutscene. Escape pauses, resumes, or exits from
 * the end and win screens, and Tab toggles the quest panel. The Finish trigger calls Finish, which
 * later swaps to the win panel through a delayed call. The sliders save sensitivity and volume to
 * PlayerPrefs on every change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StatsMain : MonoBehaviour
{
    /// <summary>
    /// Starts in cutscene; Start shows the cutscene object and calls Player.Active(false) until
    /// CutsceneEnd reverses both.
    /// </summary>
    public GameStates gameState = GameStates.cutscene;

    [SerializeField] public float runSDelay = 0.1f;

    public bool isQuest = false;
    public bool isRopeSet = false;

    [SerializeField] private GameObject cutscene;
    [SerializeField] private GameObject cutsceneRocks;
    [SerializeField] private GameObject pauseP;
    [SerializeField] private GameObject settingsP;
    [SerializeField] private GameObject endP;
    [SerializeField] private GameObject winP;
    [SerializeField] public GameObject questP;
    
    [SerializeField] private Button resumeB;
    [SerializeField] private Button settingsB;
    [SerializeField] private Button exit1B;
    [SerializeField] private Button regoB;
    [SerializeField] private Button exit2B;

    [SerializeField] public AudioSource uiS;
    [SerializeField] public AudioSource ropeSetS;
    [SerializeField] public AudioSource ropeUseS;
    [SerializeField] public AudioSource finishS;
    [SerializeField] private AudioSource[] soundsForPause;

    [SerializeField] private Animation cutSceneAnim;
    [SerializeField] private Animation finishAnim;

    private GameObject Cam;

    public float sens;
    [SerializeField] private Slider sensSl;
    public float volume;
    [SerializeField] private Slider volumeSl;

    private Player Player;

    private void Awake()
    {
        Player = GameObject.Find("Player").GetComponent<Player>();

        Cam = GameObject.Find("Camera");

        resumeB.onClick.AddListener(Resume);
        settingsB.onClick.AddListener(Settings);
        exit1B.onClick.AddListener(Exit);
        exit2B.onClick.AddListener(Exit);
        regoB.onClick.AddListener(ReTry);

        // The slider argument is ignored; the handlers read the slider's value themselves.
        sensSl.onValueChanged.AddListener((float a) => {ChangeSens();});
        volumeSl.onValueChanged.AddListener((float a) => {ChangeVolume();});
    }
    private void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        Player.Active(false);
        cutscene.SetActive(true);

        // Setting a slider clamps the value to the slider's range, and if it differs from the
        // current value onValueChanged fires, so ChangeSens saves it straight back.
        sens = PlayerPrefs.GetFloat("sens");
        sensSl.value = sens;
        
        volume = PlayerPrefs.GetFloat("volume");
        volumeSl.value = volume;
        AudioListener.volume = volume;
    }

    // Update is called once per frame
    void Update()
    {
        switch(gameState)
        {
            // R skips the intro; otherwise it ends once cutSceneAnim is no longer playing, which
            // also holds if it never started.
            case GameStates.cutscene:
                if(Input.GetKeyDown(KeyCode.R) || !cutSceneAnim.isPlaying)
                    CutsceneEnd();
                break;
            case GameStates.playing:
                if(Input.GetKeyDown(KeyCode.Escape))
                    Pause();
                if(Input.GetKeyDown(KeyCode.Tab))
                {
                    // The cursor is unlocked while the quest panel is open so the panel can be
                    // used, and locked again when it closes.
                    isQuest = !isQuest;

                    if(isQuest)
                    {
                        Cursor.visible = true;
                        Cursor.lockState = CursorLockMode.None;
                        questP.SetActive(true);
                        uiS.Play();
                    }
                    else
                    {
                        Cursor.visible = false;
                        Cursor.lockState = CursorLockMode.Locked;
                        questP.SetActive(false);
                        uiS.Play();
                    }
                }
                break;
            case GameStates.paused:
                if(Input.GetKeyDown(KeyCode.Escape))
                    Resume();
                break;
            case GameStates.ended:
                if(Input.GetKeyDown(KeyCode.Escape))
                    Exit();
                break;
            case GameStates.finished:
                if(Input.GetKeyDown(KeyCode.Escape))
                    Exit();
                break;
        }
    }

    private void ChangeSens()
    {
        sens = sensSl.value;
        PlayerPrefs.SetFloat("sens", sens);
        PlayerPrefs.Save();
    }
    private void ChangeVolume()
    {
        volume = volumeSl.value;
        PlayerPrefs.SetFloat("volume", volume);
        PlayerPrefs.Save();

        AudioListener.volume = volume;
    }

    private void CutsceneEnd()
    {
        gameState = GameStates.playing;
        cutscene.SetActive(false);
        cutsceneRocks.SetActive(true);
        Player.Active(true);
    }

    public void End()
    {
        gameState = GameStates.ended;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        endP.SetActive(true);
        uiS.Play();

        // Only sources that are active and enabled are touched; End stops them, while Pause only
        // pauses them so Resume can continue them.
        for (int i = 0; i < soundsForPause.Length; i++)
        {
            if(soundsForPause[i].isActiveAndEnabled)
                soundsForPause[i].Stop();
        }
    }

    public void Finish()
    {
        gameState = GameStates.finished;
        Player.UI.SetActive(false);
        finishS.Play();

        for (int i = 0; i < soundsForPause.Length; i++)
        {
            if(soundsForPause[i].isActiveAndEnabled)
                soundsForPause[i].Stop();
        }

        finishAnim.Play();

        // FinishInvoke runs 2 seconds later through a coroutine on this component, giving
        // finishAnim time; deactivating or destroying this GameObject first cancels it.
        Utility.Invoke(this, FinishInvoke, 2);
    }
    private void FinishInvoke()
    {
        // Deactivating the Player object hides it and stops all of its scripts, including the
        // Controller's fixed-step loop.
        Player.gameObject.SetActive(false);
        winP.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    private void Pause()
    {
        gameState = GameStates.paused;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        pauseP.SetActive(true);
        // Closes the quest panel, so after Resume the quest view is off and Tab opens it again.
        questP.SetActive(false);
        isQuest = false;
        uiS.Play();

        for (int i = 0; i < soundsForPause.Length; i++)
        {
            if(soundsForPause[i].isActiveAndEnabled)
                soundsForPause[i].Pause();
        }
    }

    public void Resume()
    {
        gameState = GameStates.playing;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        pauseP.SetActive(false);
        settingsP.SetActive(false);
        uiS.Play();

        for (int i = 0; i < soundsForPause.Length; i++)
        {
            if(soundsForPause[i].isActiveAndEnabled)
                soundsForPause[i].UnPause();
        }
    }
    private void Settings()
    {
        // The toggle reads activeInHierarchy, so if a parent is hidden the panel counts as closed
        // and a click turns it on.
        settingsP.SetActive(!settingsP.activeInHierarchy);
        uiS.Play();
    }
    public void ReTry()
    {
        uiS.Play();
        // Reloads build index 1, the same scene StatsMenu.Try loads, which restarts the level from
        // its cutscene.
        SceneManager.LoadScene(1);
    }
    public void Exit()
    {
        uiS.Play();
        // Goes to build index 0, the scene StatsMenu.Try leaves from, instead of quitting the
        // application.
        SceneManager.LoadScene(0);
    }
}
