/*
 * Holds the values that the scenes share: the quit prompt flag, the ad flags, the chosen plate,
 * topping and fish, and the progress of the boiling, spreading and cutting steps. Its static
 * methods scale between the game's 720 by 1280 portrait layout and the device's screen.
 */
using System;
using UnityEngine;

[Serializable]
public class AppController
{
    public static bool onGUI;
    public static bool chartBoost;
    public static bool chartBoostMainMenu;
    public static string plateName;
    public static string addOnName;
    public static bool addOnActive;
    public static bool bowlSelected;
    public static bool knifeSelected;
    public static bool selectedFish;
    public static string selectedFishName;
    public static int boiledRice;
    public static bool riceSpread;
    public static bool riceSpreadEnd;
    public static string spreadOrder;

    // Layout pixels to screen pixels, across.
    public static float getMWidth(float w)
    {
        return w * Screen.width / 720;
    }

    // Layout pixels to screen pixels, up.
    public static float getMHeight(float h)
    {
        return h * Screen.height / 1280;
    }

    // Screen pixels back to layout pixels, across.
    public static float getRWidth(float w)
    {
        return w * 720 / Screen.width;
    }

    // Screen pixels back to layout pixels, up.
    public static float getRHeight(float h)
    {
        return h * 1280 / Screen.height;
    }

    // Stretches an x scale by the screen's aspect against the layout's.
    public static float getScale(float s)
    {
        return s * ((float) Screen.width / Screen.height) / (720f / 1280f);
    }
}
