using UnityEngine;

public class UpgradePageAnim : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so BallWaiting is requested continuously while this component is
        // enabled.
        GetComponent<Animation>().Play("BallWaiting");
    }
}
