/*
 * Drives the main menu: buttons and keys start the level, toggle settings or quit, and the sliders
 * save sensitivity and volume to PlayerPrefs. Start writes default settings when the gameEnter key
 * is missing, then loads both saved values into the sliders.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StatsMenu : MonoBehaviour
{
    [SerializeField] private AudioSource menuS;

    [SerializeField] private GameObject settingsP;

    [SerializeField] private Button tryB;
    [SerializeField] private Button settingsB;
    [SerializeField] private Button exitB;

    [SerializeField] private Slider sensSl;
    private float sens = 0.5f;
    [SerializeField] private Slider volumeSl;
    private float volume = 0.5f;

    private void Awake()
    {
        tryB.onClick.AddListener(Try);
        settingsB.onClick.AddListener(Settings);
        exitB.onClick.AddListener(Exit);

        sensSl.onValueChanged.AddListener((float a) => {ChangeSens();});
        volumeSl.onValueChanged.AddListener((float a) => {ChangeVolume();});
    }
    private void Start()
    {
        // On first launch both fields still hold their 0.5 initial values, so sens and volume are
        // both stored as 0.5.
        if(!PlayerPrefs.HasKey("gameEnter"))
        {
            PlayerPrefs.SetInt("gameEnter", 0);
            PlayerPrefs.SetFloat("sens", volume);
            PlayerPrefs.SetFloat("volume", sens);
            PlayerPrefs.Save();
        } 
        else
        {
            // On later launches the saved settings are kept and only gameEnter is set to 1.
            PlayerPrefs.SetInt("gameEnter", 1);
            PlayerPrefs.Save();
        }

        sens = PlayerPrefs.GetFloat("sens");
        sensSl.value = sens;
        
        volume = PlayerPrefs.GetFloat("volume");
        // Assigning the slider fires onValueChanged when the value differs, and through
        // ChangeVolume that also sets AudioListener.volume.
        volumeSl.value = volume;
    }

    // Update is called once per frame
    void Update()
    {
        // Space or Return starts the level even while the settings panel is open.
        if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
            Try();
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the settings panel first; a second press quits.
            if(settingsP.activeInHierarchy)
                settingsP.SetActive(false);
            else
                Exit();
        }
    }

    private void Try()
    {
        menuS.Play();
        SceneManager.LoadScene(1);
    }

    private void Settings()
    {
        settingsP.SetActive(!settingsP.activeInHierarchy);
        menuS.Play();
    }

    private void Exit()
    {
        menuS.Play();
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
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
}
