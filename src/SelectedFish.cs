/*
 * Shows the fish the player chose. Awake loads "CutSushi/" plus AppController.selectedFishName
 * from Resources into this renderer, so that name must be set before this scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectedFish : MonoBehaviour
{
    private SpriteRenderer fishPieceSprite;

    public virtual void Start()
    {
    }

    public virtual void Awake()
    {
        this.fishPieceSprite = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
        this.fishPieceSprite.sprite = (Sprite) Resources.Load("CutSushi/" + AppController.selectedFishName, typeof(Sprite));
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
