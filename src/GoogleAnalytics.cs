/*
 * In Awake, gets the current Android activity from UnityPlayer's static currentActivity and stores
 * it in static fields. Other scripts call analytics and sound methods on that activity, so their
 * calls depend on this Awake having run first.
 */
using System;
using UnityEngine;

[Serializable]
public class GoogleAnalytics : MonoBehaviour
{
    [NonSerialized]
    public static AndroidJavaClass GAClass;
    
    [NonSerialized]
    public static AndroidJavaObject GAActivity;

    public virtual void Awake()
    {
        GoogleAnalytics.GAClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        GoogleAnalytics.GAActivity = GoogleAnalytics.GAClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
