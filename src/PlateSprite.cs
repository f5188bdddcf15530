/*
 * Shows the chosen plate. Awake loads the sprite at AppController.plateName, which AddOnTap or
 * Reset set, from Resources into this renderer, replacing the scene's sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class PlateSprite : MonoBehaviour
{
    private SpriteRenderer plateSprite;

    public virtual void Start()
    {
    }

    public virtual void Awake()
    {
        this.plateSprite = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
        this.plateSprite.sprite = (Sprite) Resources.Load(AppController.plateName, typeof(Sprite));
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
