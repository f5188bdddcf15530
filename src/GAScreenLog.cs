/*
 * Reports a screen view when the scene starts by passing screenName to the generateGAScreenView
 * method, through GoogleAnalytics.GAActivity. That field must already be set.
 */
using System;
using UnityEngine;

[Serializable]
public class GAScreenLog : MonoBehaviour
{
    public string screenName;

    public virtual void Start()
    {
        GoogleAnalytics.GAActivity.Call("generateGAScreenView", this.screenName);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
