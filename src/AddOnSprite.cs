/*
 * Shows the chosen topping in a later scene. When AppController.addOnActive is set, Awake
 * activates this object and loads the sprite named by AppController.addOnName from Resources. When
 * the flag is not set, the object keeps the state and sprite the scene gave it.
 */
using System;
using UnityEngine;

[Serializable]
public class AddOnSprite : MonoBehaviour
{
    private SpriteRenderer addOnSprite;

    public virtual void Start()
    {
    }

    public virtual void Awake()
    {
        this.addOnSprite = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
        if (AppController.addOnActive)
        {
            this.gameObject.SetActive(true);
            this.addOnSprite.sprite = (Sprite) Resources.Load(AppController.addOnName, typeof(Sprite));
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
