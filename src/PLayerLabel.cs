using UnityEngine;

public class PLayerLabel : MonoBehaviour
{
    // The chosen character: 0 to 3 for Player_1 to Player_4.
    public static int SelChar;

    // Update is called once per frame
    void Update()
    {
        // Hands on the upgrades page's next and previous buttons, one character a press.
        if (GuiUpgrades.NextButtonPress)
        {
            SelChar = System.Math.Min(SelChar + 1, 3);
            GuiUpgrades.NextButtonPress = false;
        }
        if (GuiUpgrades.PreviousButtonPress)
        {
            SelChar = System.Math.Max(SelChar - 1, 0);
            GuiUpgrades.PreviousButtonPress = false;
        }
    }
}
