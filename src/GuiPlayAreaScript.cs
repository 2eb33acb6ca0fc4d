/*
 * Drives the play area's buttons and overlays. Start records whether the network is reachable and,
 * from the saved PlayFrmStart flag, either removes the help screens or leaves them up until
 * tapinhelp2 is pressed. Update opens the exit panel on Escape. Once the ball has hit an enemy
 * with a new high score and the network is reachable, it shows the high-score popup a second
 * later. The remaining public methods are button handlers that move panels, toggle the time scale
 * or load scenes.
 */
using UnityEngine;
using System.Collections;

public class GuiPlayAreaScript : MonoBehaviour
{
    public static bool readyPlayers;
    public static bool Start123;
    public static int played;
    public static int marked;
    public bool PlayedOnce;
    public bool OneTim;
    public static bool IsInternet;


    // Use this for initialization

    void Start()
    {
        OneTim = false;
        // The three checks together cover every NetworkReachability value, so IsInternet is set
        // each time the scene starts.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            IsInternet = true;
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            IsInternet = false;
        }
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            IsInternet = true;
        }

        // A value of 0 means help was already dismissed, because tapinhelp2 stores 0, so the help
        // panels go and play can start at once; the menu's Play stores 1.
        if (PlayerPrefs.GetInt("PlayFrmStart") == 0)
        {
            Destroy(GameObject.Find("HELP BACKGROUND"));
            Destroy(GameObject.Find("HELP BACKGROUND2"));
            Start123 = true;
        }
        else { Start123 = false; }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SpringPanel.Begin(GameObject.Find("ExitPanel"), new Vector3(-97.3f, 0f, 0f), 5f);
            // The game is frozen only while the enemy collision has not happened yet; after it the
            // time scale is left alone.
            if (BallProjectile.AfterEnemyCollision == false)
            {
                Time.timeScale = 0;
            }
        }
        if (BallProjectile.AfterEnemyCollision == true && IsInternet && OneTim == false && scoreBoard.IsHighScore)
        {
            // Set before the coroutine starts so that later frames during the one-second wait
            // don't start a second popup.
            OneTim = true;
            StartCoroutine(WaitForHighScorePopup(1f));
        }
    }

    IEnumerator WaitForAd(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        HZInterstitialAd.show("");
        OneTim = true;
    }

    IEnumerator WaitForHighScorePopup(float WaitTime)
    {
        // WaitForSeconds counts scaled time, so while the time scale is 0 this wait does not end.
        yield return new WaitForSeconds(WaitTime);
        SpringPanel.Begin(GameObject.Find("HighScorePopUp"), new Vector3(-25.91f, -6f, 0f), 5f);
        OneTim = true;
    }
    public void HighScore_Yes()
    {
        SpringPanel.Begin(GameObject.Find("HighScorePopUp"), new Vector3(-25.90f, -700f, 0f), 5f);
    }
    public void HighScore_No()
    {
        SpringPanel.Begin(GameObject.Find("HighScorePopUp"), new Vector3(-25.90f, -700f, 0f), 5f);
    }
    public void HomeButt()
    {
        Application.LoadLevel("MenuPage");
    }
    public void ExitButt()
    {
        Application.Quit();
    }
    public void CancelButt()
    {
        Time.timeScale = 1;
        PanelReturn_No();
    }
    public void PanelReturn_No()
    {
        SpringPanel.Begin(GameObject.Find("ExitPanel"), new Vector3(1500, 0, 0), 5f);

    }
    public void achievements()
    {
    }
    public void tapinhelp1()
    {
        if (PlayedOnce == false)
        {
            GameObject.Find("HELP BACKGROUND").GetComponent<TweenPosition>().enabled = true;
            GameObject.Find("HELP BACKGROUND2").GetComponent<TweenPosition>().enabled = true;
        }
    }
    public void tapinhelp2()
    {
        GameObject.Find("HELP BACKGROUND2").SetActive(false);
        PlayerPrefs.SetInt("PlayFrmStart", 0);
        PlayedOnce = true;
        Start123 = true;
        Time.timeScale = 1;
    }
    public void LeaderBoardButt()
    {
    }
    public void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Elrolix");
    }
    public void startPlay()
    {
        // Any time scale other than exactly 1 counts as paused, so this press sets it back to 1.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            GameObject.Find("playPauseButton").GetComponent<UISprite>().spriteName = "play 1";
        }
        else
        {
            Time.timeScale = 1;
            GameObject.Find("playPauseButton").GetComponent<UISprite>().spriteName = "pause1";
        }
    }
    public void replay()
    {
        Application.LoadLevel("LoadingScreen");
    }
    public void upgrade()
    {
        Application.LoadLevel("Upgrade__page");

    }
}
