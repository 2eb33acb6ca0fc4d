/*
 * Xunit tests that drive each script in src through the example's Scenes host: Load builds a
 * level's objects, Frames plays 1/60-second frames, and Click calls a public method as its button
 * would. Assertions then read engine state: positions, sprites, time scale, stored preferences,
 * what GUI drew and the scripts' static flags. All of that state is static and survives from test
 * to test, so the constructor resets it and the tests run one at a time. Most tests play one frame
 * after Load so that Awake and Start have run before the first Click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the scripts do, each on the scene as the example builds it.
public class ScriptTests
{
    // Each test starts from a clean engine: no objects, no preferences, time running, flags cleared.
    public ScriptTests()
    {
        // Scenes.Load clears only objects and coroutines; preferences, time scale, reachability
        // and script statics would otherwise carry over from the previous test.
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Screen.width = 1280;
        Screen.height = 720;
        Application.internetReachability = NetworkReachability.NotReachable;
        BallProjectile.GoldenBallHit = BallProjectile.AfterEnemyCollision = scoreBoard.IsHighScore = false;
        PLayerLabel.SelChar = 0;
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static Vector3 At(string name) => Find(name).transform.position;

    static string Sprite(string name) => Find(name).GetComponent<UISprite>().spriteName;

    static void Press(KeyCode key)
    {
        Input.Press(key);
        // One frame, because Input makes a pressed key down only in the next frame.
        Scenes.Frames(1);
    }

    [Fact]
    public void MenuTurnsSoundOnAtFirstLaunchAndPlayAsksForTheLoadingScreen()
    {
        Scenes.Load("MenuPage");
        Scenes.Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
        Assert.False(Find("SoundsBG").GetComponent<AudioSource>().mute);
        Scenes.Click("Play");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayFrmStart"));
        Assert.Equal("LoadingScreen", Application.loadedLevelName);
    }

    [Fact]
    public void MenuMutesAStoredSoundsOfZeroAndSlidesTheExitPanelInAndOut()
    {
        // Sounds stays unset, so GetInt gives 0; with OneTimSound stored the menu is expected to
        // keep that 0 and mute.
        PlayerPrefs.SetInt("OneTimSound", 1);
        Scenes.Load("MenuPage");
        Press(KeyCode.Escape);
        Scenes.Frames(30);
        Assert.True(Find("SoundsBG").GetComponent<AudioSource>().mute);
        Assert.Equal("(0, 0, 0)", At("ExitPanel").ToString());
        Scenes.Click("PanelReturn_No");
        Scenes.Frames(30);
        Assert.Equal(1500, At("ExitPanel").x);
    }

    [Fact]
    public void LoadingScreenLoadsThePlayAreaOnceTheLoadIsDone()
    {
        Scenes.Load("LoadingScreen");
        Scenes.Frames(1);
        Assert.Equal("LoadingScreen", Application.loadedLevelName);
        // The first frame is expected to ask for an asynchronous load; FinishLoads at the start of
        // this one sets the level, and Sync then builds PLayAreaPage.
        Scenes.Frames(1);
        Assert.Equal("PLayAreaPage", Application.loadedLevelName);
        Assert.NotNull(Find("GuiPlayAreaScript"));
    }

    [Fact]
    public void PlayAreaKeepsTheHelpUntilTapinhelp2AndSkipsItOnTheNextVisit()
    {
        PlayerPrefs.SetInt("PlayFrmStart", 1);
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(1);
        Assert.False(GuiPlayAreaScript.Start123);
        Scenes.Click("tapinhelp1");
        Assert.True(Find("HELP BACKGROUND2").GetComponent<TweenPosition>().enabled);
        // Time is frozen here to show that tapinhelp2 sets it back to 1.
        Time.timeScale = 0;
        Scenes.Click("tapinhelp2");
        Assert.Null(Find("HELP BACKGROUND2"));
        Assert.Equal((0, true, 1f), (PlayerPrefs.GetInt("PlayFrmStart"), GuiPlayAreaScript.Start123, Time.timeScale));

        // Start123 is static and outlives the reload, so it is cleared to see the second visit set
        // it.
        GuiPlayAreaScript.Start123 = false;
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(1);
        Assert.Null(Find("HELP BACKGROUND"));
        Assert.Null(Find("HELP BACKGROUND2"));
        Assert.True(GuiPlayAreaScript.Start123);
    }

    [Fact]
    public void StartPlayPausesAndResumesWithTheSprite()
    {
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(1);
        Scenes.Click("startPlay");
        Assert.Equal((0f, "play 1"), (Time.timeScale, Sprite("playPauseButton")));
        Scenes.Click("startPlay");
        Assert.Equal((1f, "pause1"), (Time.timeScale, Sprite("playPauseButton")));
    }

    [Fact]
    public void EscapeFreezesTimeOnlyBeforeTheEnemyCollisionAndCancelResumes()
    {
        Scenes.Load("PLayAreaPage");
        Press(KeyCode.Escape);
        Scenes.Frames(30);
        // The panel is expected to arrive although time is frozen.
        Assert.Equal((0f, -97.3f), (Time.timeScale, At("ExitPanel").x));
        Scenes.Click("CancelButt");
        Scenes.Frames(30);
        Assert.Equal((1f, 1500f), (Time.timeScale, At("ExitPanel").x));

        BallProjectile.AfterEnemyCollision = true;
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HighScorePopupComesOneSecondAfterTheCollisionOnlineAndOnlyOnce()
    {
        scoreBoard.IsHighScore = BallProjectile.AfterEnemyCollision = true;
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(120);
        Assert.Equal(-700, At("HighScorePopUp").y);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(55);
        // 55 frames are about 0.92 seconds, under the one second the popup waits; 60 more bring
        // the total to about 1.92.
        Assert.Equal(-700, At("HighScorePopUp").y);
        Scenes.Frames(60);
        // Vector3 prints at most two decimals, so this string check tolerates smaller float
        // differences.
        Assert.Equal("(-25.91, -6, 0)", At("HighScorePopUp").ToString());
        Scenes.Click("HighScore_No");
        Scenes.Frames(120);
        // Both flags are still set, yet the popup is expected to stay away.
        Assert.Equal(-700, At("HighScorePopUp").y);
    }

    [Fact]
    public void GameOverPopupDrawsItsBoxAtFractionsOfTheScreenWithItsArt()
    {
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(1);
        // 307.2 is 0.24 of 1280, 72 is 0.1 of 720, and 704 and 396 are 0.55 of each;
        // GameOver_PopUp needs a file of that name under Resources beside the build output.
        Assert.Contains("Box (x:307.20, y:72.00, width:704.00, height:396.00) GameOver_PopUp", GUI.Drawn);
    }

    [Fact]
    public void GoldenHitSpawnsSparksAtBothPointsOncePerHit()
    {
        Scenes.Load("PLayAreaPage");
        Scenes.Frames(1);
        BallProjectile.GoldenBallHit = true;
        Scenes.Frames(1);
        Assert.False(BallProjectile.GoldenBallHit);
        // A third frame with the flag cleared must add no more clones, so exactly two are
        // expected.
        Scenes.Frames(1);
        var sparks = Engine.Scene.Where(g => g.name == "OrangeFireworkEffect(Clone)").Select(g => g.transform.position);
        Assert.Equal(new[] { At(" GoldenSparksInstaciation1"), At(" GoldenSparksInstaciation2") }, sparks);
    }

    [Fact]
    public void UpgradesChooseACharacterWithinTheFourAndStoreItCappedAtStatus()
    {
        PlayerPrefs.SetInt("Status", 1);
        Scenes.Load("Upgrade__page");
        Scenes.Frames(1);
        foreach (var (button, choice) in new[] { ("previous", 0), ("next", 1), ("next", 2), ("next", 3), ("next", 3), ("previous", 2) })
        {
            Scenes.Click(button);
            // The frame lets PLayerLabel.Update take the button flag that the click is expected to
            // set.
            Scenes.Frames(1);
            Assert.Equal(choice, PLayerLabel.SelChar);
        }
        Scenes.Click("UpgradePlay");
        Assert.Equal((1, "LoadingScreen"), (PlayerPrefs.GetInt("SelectdPlayer"), Application.loadedLevelName));

        PlayerPrefs.SetInt("Status", 3);
        Scenes.Load("Upgrade__page");
        // SelChar stays 2 across the reload, below the new cap of 3, and no frame runs before the
        // click.
        Scenes.Click("UpgradePlay");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectdPlayer"));
    }

    [Fact]
    public void UpgradesPauseTogglesTimeAndTheMuteSprite()
    {
        Scenes.Load("Upgrade__page");
        Scenes.Frames(1);
        Scenes.Click("pause");
        Assert.Equal((0f, "mute"), (Time.timeScale, Sprite("muteSymbol")));
        Scenes.Click("pause");
        Assert.Equal((1f, "Glow-Inner"), (Time.timeScale, Sprite("muteSymbol")));
        Scenes.Click("pause");
        Scenes.Click("nosound");
        Scenes.Click("pause");
        Assert.Equal((1f, "Glow-Inner"), (Time.timeScale, Sprite("muteSymbol")));
    }

    [Fact]
    public void UpgradePageTurnsEachCharacterTwentyDegreesASecondAndKeepsTheBallWaiting()
    {
        Scenes.Load("Upgrade__page");
        Scenes.Frames(120);
        // 120 frames are two seconds, so 20 degrees a second gives 40, compared to one decimal
        // place.
        for (int i = 1; i <= 4; i++) Assert.Equal(40f, Find("Player_" + i).transform.eulerAngles.y, 1);
        Assert.True(Find("UpgradePageAnim").GetComponent<Animation>().IsPlaying("BallWaiting"));
    }
}
