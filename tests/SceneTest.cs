/*
 * Builds scenes on the stand-in engine as the host in example/ does: a new run with the shared
 * values cleared, the menu's start-up objects (GoogleAnalytics, SoundPoolInit), then the objects and
 * scripts of a test, driven by taps, keys, clicks, animation events and frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        foreach (FieldInfo field in typeof(AppController).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        SoundInit.AudioBegin = false;
        GameObject menu = Obj("Menu");
        Add<GoogleAnalytics>(menu);
        Add<SoundPoolInit>(menu);
        Engine.Load();
    }

    protected static List<string> AndroidCalls
    {
        get { return SoundPoolInit.activity.calls; }
    }

    protected static void Saw(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Contains(line, Engine.Printed);
        }
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool hidden = false)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.transform.parent = parent == null ? null : parent.transform;
        if (hidden)
        {
            gameObject.SetActive(false);
        }
        return gameObject;
    }

    protected static T Add<T>(GameObject gameObject) where T : Component
    {
        return (T) gameObject.AddComponent(typeof(T));
    }

    // An object with a 1 x 1 collider and script T.
    protected static T Tappable<T>(string name, float x, float y, GameObject parent = null) where T : Component
    {
        GameObject gameObject = Obj(name, x, y, parent);
        Add<BoxCollider2D>(gameObject);
        return Add<T>(gameObject);
    }

    protected static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    protected static int Transparent(Texture2D texture)
    {
        return texture.GetPixels(0, 0, texture.width, texture.height).Count(c => c.a == 0);
    }
}
