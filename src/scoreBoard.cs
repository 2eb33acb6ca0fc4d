using UnityEngine;

public class scoreBoard : MonoBehaviour
{
    // Set when this play's score beats the stored best.
    public static bool IsHighScore;
}
