/*
 * Restores the default plate and topping paths and switches the topping off when this scene
 * starts, so each round begins from the same choices.
 */
using System;
using UnityEngine;

[Serializable]
public class Reset : MonoBehaviour
{
    public virtual void Start()
    {
        AppController.addOnName = "Addons/9";
        AppController.plateName = "Addons/1";
        AppController.addOnActive = false;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
