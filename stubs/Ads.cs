/*
 * Stands in for the two ad plugins, which show ads from their servers: Chartboost's Android plugin
 * (ChartBoostAndroid, which keeps the locations it has cached) and the AdMob interstitial plugin,
 * a script that an AdMob object carries and that answers SendMessage("callAdMobInt").
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ChartBoostAndroid
{
    internal static readonly HashSet<string> cached = new HashSet<string>();

    public static void init(string appId, string appSignature)
    {
        Engine.Print("Chartboost set up");
    }

    public static void onStart()
    {
        Engine.Print("Chartboost started");
    }

    public static void cacheInterstitial(string location)
    {
        ChartBoostAndroid.cached.Add(location);
        Engine.Print("Chartboost caches " + location);
    }

    public static bool hasCachedInterstitial(string location)
    {
        return ChartBoostAndroid.cached.Contains(location);
    }

    // Showing spends the cached ad.
    public static void showInterstitial(string location)
    {
        ChartBoostAndroid.cached.Remove(location);
        Engine.Print("Chartboost shows " + location);
    }
}

[Serializable]
public class AdMobInterstitial : MonoBehaviour
{
    public void callAdMobInt()
    {
        Engine.Print("AdMob interstitial shows");
    }
}
