/*
 * Draws a game-over popup with IMGUI. Start fills each style's normal background with a texture
 * from Resources. OnGUI then draws, on every GUI event, two screen-sized blank buttons followed by
 * the popup frame and two score panels inside it, all sized as fractions of the screen.
 */
using UnityEngine;

public class Game_Overpopup : MonoBehaviour
{

    public GUIStyle ScoreBoard;
    public GUIStyle All_ScoreBoard;
    public GUIStyle HomeLink;
    public GUIStyle fShareLink;
    public GUIStyle ReplayLink;
    public GUIStyle LeaderBoardButton2;
    public GUIStyle GameOverPopUp;

    // Use this for initialization
    void Start()
    {
        ScoreBoard.normal.background = (Texture2D)Resources.Load("GUI_Screens/Score_Board_With");
        All_ScoreBoard.normal.background = (Texture2D)Resources.Load("GUI_Screens/All_Scores");

        LeaderBoardButton2.normal.background = (Texture2D)Resources.Load("GUI_Screens/LeaderBoard_Button2");
        HomeLink.normal.background = (Texture2D)Resources.Load("GUI_Screens/Home_Link");
        fShareLink.normal.background = (Texture2D)Resources.Load("GUI_Screens/fShare_Link");
        ReplayLink.normal.background = (Texture2D)Resources.Load("GUI_Screens/Replay_Link");
        GameOverPopUp.normal.background = (Texture2D)Resources.Load("GUI_Screens/GameOver_PopUp");
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnGUI()
    {
        // Both screen-sized buttons are drawn first, so the boxes after them render on top; their
        // click result is ignored, so pressing them does nothing.
        GUI.Button(new Rect(Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1.0f, Screen.height * 1.0f), "");
        GUI.Button(new Rect(Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1.0f, Screen.height * 1.0f), "");
        // Rects scale with the screen: on a 1000x800 screen the popup starts at (240, 80) and is
        // 550x440.
        GUI.Box(new Rect(Screen.width * 0.24f, Screen.height * 0.1f, Screen.width * 0.55f, Screen.height * 0.55f), "", GameOverPopUp);
        GUI.Box(new Rect(Screen.width * 0.29f, Screen.height * 0.26f, Screen.width * 0.39f, Screen.height * 0.14f), "", ScoreBoard);
        GUI.Box(new Rect(Screen.width * 0.3f, Screen.height * 0.38f, Screen.width * 0.43f, Screen.height * 0.2f), "", All_ScoreBoard);
    }
}
