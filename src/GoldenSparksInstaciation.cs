/*
 * Each frame, when the shared golden-ball-hit flag is set, spawns two firework effects at two
 * named scene objects, then clears the flag so each hit fires only once.
 */
using UnityEngine;

public class GoldenSparksInstaciation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (BallProjectile.GoldenBallHit)
        {
            Instantiate(Resources.Load("OrangeFireworkEffect"), GameObject.Find(" GoldenSparksInstaciation1").transform.position, Quaternion.identity);
            Instantiate(Resources.Load("OrangeFireworkEffect"), GameObject.Find(" GoldenSparksInstaciation2").transform.position, Quaternion.identity);
            BallProjectile.GoldenBallHit = false;
        }
    }
}
