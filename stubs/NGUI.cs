// A small working replacement for the NGUI calls that src/ makes, not NGUI itself.
using System;
using UnityEngine;

// Moves its object's localPosition towards a target over the following frames and stops there.
// It runs on real seconds, so a panel still arrives while Time.timeScale is 0.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        var spring = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        spring.target = pos;
        spring.strength = strength;
        spring.enabled = true;
        return spring;
    }

    void Update()
    {
        // At strength 5 the gap shrinks to under 1% in a quarter second; within half a unit it
        // stops at the target.
        var gap = target - transform.localPosition;
        var moved = transform.localPosition + gap * (1f - MathF.Exp(-4f * strength * Time.unscaledDeltaTime));
        if ((target - moved).magnitude < 0.5f)
        {
            moved = target;
            enabled = false;
        }
        transform.localPosition = moved;
    }
}

// The scripts only enable it.
public class TweenPosition : MonoBehaviour { }

public class UISprite : MonoBehaviour
{
    public string spriteName;
}
