/*
 * In Awake, gets the current Android activity from UnityPlayer's static currentActivity and keeps it
 * in activity, on which the scripts play their click and bite sounds. The menu scene carries it
 * beside GoogleAnalytics.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundPoolInit : MonoBehaviour
{
    public static AndroidJavaObject activity;

    public virtual void Awake()
    {
        SoundPoolInit.activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }
}
