/*
 * Maps positions laid out for an 800 by 480 screen onto the actual screen size.
 */
using UnityEngine;

public class Utils {
    public static float getX(float valX) {
        // Example: 400 becomes 50 percent, so half of Screen.width.
        float percentX = (valX / 800) * 100;
        return (percentX / 100) * Screen.width;
    }

    public static float getY(float valY) {
        float percentY = (valY / 480) * 100;
        return (percentY / 100) * Screen.height;
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
