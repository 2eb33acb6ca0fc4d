using UnityEngine;

public class BallProjectile : MonoBehaviour
{
    // Set by the ball when it hits: GoldenSparksInstaciation clears GoldenBallHit after the
    // sparks, and AfterEnemyCollision stays set for the rest of the play.
    public static bool GoldenBallHit;
    public static bool AfterEnemyCollision;
}
