/*
 * Handles the upgrade page's buttons and keys. Start clears the shared next and previous flags,
 * caches the player and play button, applies the saved sound setting to the background music and
 * resets the time scale. Update looks up the pause label, pause button and mute symbol by name
 * every frame; nosound and pause then use the mute symbol to swap its sprite. The other handlers
 * play player animations, set the next and previous flags for other code to read, or load scenes.
 * UpgradePlay first saves a selected character no higher than the unlocked one.
 */
using UnityEngine;

public class GuiUpgrades : MonoBehaviour
{

    public GameObject target;
    public GameObject label;
    public GameObject label1;
    public GameObject mute;
    public GameObject SoundsBG;
    public int paused;
    public int goals;
    public int next1;
    public int previous1;
    public UISprite Sprite;
    public UISprite background;
    public static bool readyPlayers = false;
    public static bool NextButtonPress;
    public static bool PreviousButtonPress;
    public static bool Start123;
    public static bool UpgradedCharacter;
    public static int played;
    public static int marked;
    GameObject j1;
    GameObject GoalsScored;
    GameObject playbutton;
    GameObject BallsCount;
    GameObject player0;
    bool IsSound;

    public void Start()
    {
        NextButtonPress = false;
        PreviousButtonPress = false;
        player0 = GameObject.Find("Player_0");
        playbutton = GameObject.Find("play Button");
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
        // The time scale persists across scene loads, so a 0 left elsewhere, such as by Escape in
        // the play area, would otherwise keep this page frozen.
        Time.timeScale = 1;
    }
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MenuPage");
        }
        if (Input.GetKey(KeyCode.B))
        {
            GameObject.Find("popup").GetComponent<TweenPosition>().enabled = true;
        }

        // These are found again each frame; mute must be found before nosound or pause runs, since
        // both change its sprite.
        label = GameObject.Find("pauseLabel");
        label1 = GameObject.Find("PAUSE BUTTON");
        mute = GameObject.Find("muteSymbol");

        if (Input.GetKey(KeyCode.D))
        {
            goals = 200;
        }
    }


    public void popup()
    {
        // Acts only if B is held at the moment this handler is called.
        if (Input.GetKey(KeyCode.B))
        {

            GameObject.Find("popup").SetActive(true);
        }
    }
    public void play()
    {
        Application.LoadLevel("Help_Screen");
    }

    public void help()
    {

    }

    public void back()
    {
        Application.LoadLevel("Menu_Screen");
    }

    public void tap()
    {
        Application.LoadLevel("PLAY_AREA");
    }

    public void justplay()
    {
        Application.LoadLevel("LoadingScreen");
    }

    public void nosound()
    {
        // Here paused flips between 0 and 1 without touching the time scale.
        if (paused == 0)
        {
            paused = 1;
            print("muted");
            mute.GetComponent<UISprite>().spriteName = "mute";
        }
        else
        {
            paused = 0;
            print("unmuted");
            mute.GetComponent<UISprite>().spriteName = "Glow-Inner";
        }
    }
    public void pause()
    {
        // Goes by the time scale, since a nosound tap between two presses also flips paused.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            paused = 1;
            print("paused");
            mute.GetComponent<UISprite>().spriteName = "mute";
        }
        else
        {
            Time.timeScale = 1;
            paused = 0;
            print("resumed");
            mute.GetComponent<UISprite>().spriteName = "Glow-Inner";
        }
    }

    public void left()
    {
        player0.GetComponent<Animation>().Play("Left");
    }

    public void right()
    {
        player0.GetComponent<Animation>().Play("right");
    }
    public void sound()
    {

    }

    public void next()
    {
        // Only sets the flag; Start clears it when the page loads.
        NextButtonPress = true;
    }

    public void previous()
    {
        PreviousButtonPress = true;
    }

    public void twitter()
    {
        Application.OpenURL("www.twitter");
    }

    public void facebook()
    {
        Application.OpenURL("www.facebook.com");
    }

    public void leaderboard()
    {
    }

    public void yes()
    {
        Application.Quit();
    }

    public void no()
    {
        Application.LoadLevel("Menu_Screen");
    }

    public void UpgradePlay()
    {
        // Caps the saved choice at Status: SelChar 3 with Status 1 saves 1, while SelChar 1 with
        // Status 3 saves 1.
        if (PLayerLabel.SelChar <= PlayerPrefs.GetInt("Status"))
        {
            PlayerPrefs.SetInt("SelectdPlayer", PLayerLabel.SelChar);
        }
        else
        {
            PlayerPrefs.SetInt("SelectdPlayer", PlayerPrefs.GetInt("Status"));
        }
        Application.LoadLevel("LoadingScreen");

    }
    public void exit()
    {
        Application.LoadLevel("Menu_Screen");
    }
}
