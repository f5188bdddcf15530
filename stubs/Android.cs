/*
 * Stands in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject) and for the app's
 * Android activity behind it. UnityPlayer's static currentActivity is one object; each call on it
 * is kept and printed with its method and arguments, and a call that returns a value answers the
 * type's default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AndroidJavaObject
{
    internal static readonly AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    private readonly string className;
    public readonly List<string> calls = new List<string>();

    public AndroidJavaObject(string className)
    {
        this.className = className;
    }

    public T GetStatic<T>(string fieldName)
    {
        if (this.className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
        {
            return (T) (object) AndroidJavaObject.currentActivity;
        }
        return default(T);
    }

    public void Call(string methodName, params object[] args)
    {
        string call = methodName + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a is bool b ? (b ? "true" : "false") : a.ToString())) + ")";
        this.calls.Add(call);
        Engine.Print("android: " + call);
    }

    public T Call<T>(string methodName, params object[] args)
    {
        this.Call(methodName, args);
        return default(T);
    }
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className)
    {
    }
}
