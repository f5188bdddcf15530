/*
 * Shows an ad at the end of a round. If Chartboost has a "GameLoopEnd" interstitial cached, it is
 * shown. Otherwise the callAdMobInt message is sent to AdMobInt.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowCHartBoost : MonoBehaviour
{
    public GameObject AdMobInt;

    public virtual void Start()
    {
        if (ChartBoostAndroid.hasCachedInterstitial("GameLoopEnd"))
        {
            ChartBoostAndroid.showInterstitial("GameLoopEnd");
        }
        else
        {
            this.AdMobInt.SendMessage("callAdMobInt");
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
