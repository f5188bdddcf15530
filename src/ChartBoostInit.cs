/*
 * Sets up Chartboost once per app run and shows an interstitial when the player returns to the
 * menu. OnEnable initializes the SDK only while AppController.chartBoost is false, then sets that
 * flag. Start runs when btnMainMenu has set chartBoostMainMenu: it shows a cached "MainMenu" ad,
 * or otherwise sends callAdMobInt to AdMobIntCall, and then clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ChartBoostInit : MonoBehaviour
{
    public GameObject AdMobIntCall;

    public virtual void Start()
    {
        if (AppController.chartBoostMainMenu)
        {
            if (ChartBoostAndroid.hasCachedInterstitial("MainMenu"))
            {
                ChartBoostAndroid.showInterstitial("MainMenu");
            }
            else
            {
                this.AdMobIntCall.SendMessage("callAdMobInt");
            }
            AppController.chartBoostMainMenu = false;
        }
    }

    /// <summary>
    /// OnEnable runs before Start, so the SDK is initialized before Start tries to show an ad.
    /// </summary>
    public virtual void OnEnable()
    {
        if (!AppController.chartBoost)
        {
            ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
            ChartBoostAndroid.onStart();
            AppController.chartBoost = true;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
