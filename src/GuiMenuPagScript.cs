/*
 * Runs the main menu: applies the saved sound setting to the background music on Awake, slides the
 * exit panel in on Escape, and loads the matching scene for each menu button.
 */
using UnityEngine;

public class GuiMenuPagScript : MonoBehaviour
{

    public GameObject SoundsBG;
    public bool IsSound;
    public static bool PlayedOnce;

    void Awake()
    {
        // A missing key reads as 0, so the first run turns sound on and then sets the marker so
        // later runs keep the saved choice.
        if (PlayerPrefs.GetInt("OneTimSound") == 0)
        {
            PlayerPrefs.SetInt("Sounds", 1);
            PlayerPrefs.SetInt("OneTimSound", 1);
        }
        if (PlayerPrefs.GetInt("Sounds") == 1)
        {
            IsSound = true;
            SoundsBG.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            IsSound = false;
            SoundsBG.GetComponent<AudioSource>().mute = true;
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SpringPanel.Begin(GameObject.Find("ExitPanel"), new Vector3(0, 0, 0), 5f);
        }
    }


    public void PanelReturn_No()
    {
        SpringPanel.Begin(GameObject.Find("ExitPanel"), new Vector3(1500, 0, 0), 5f);
    }
    public void Yes_Butt()
    {
        Application.Quit();
    }
    public void Play()
    {
        // Marks a fresh start; the play area's Start reads this to keep its help screens up.
        PlayerPrefs.SetInt("PlayFrmStart", 1);
        Application.LoadLevel("LoadingScreen");
        PlayedOnce = false;
    }
    public void setting()
    {
        Application.LoadLevel("SettingPage");
    }

    public void UpgradesPage()
    {
        Application.LoadLevel("Upgrade__page");
    }
}
