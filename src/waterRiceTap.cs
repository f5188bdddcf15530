/*
 * Drives the step that puts rice and water into the pot. Each tapped item sets its animator's Move
 * trigger once and adds one to the shared AppController.boiledRice count. ShowSprite reveals the
 * item's hidden sprite. Once the count reaches 2, ShowSprite also shows the stove button, so the
 * stove unlocks only after two items have been tapped. DropSound and StopSound play and stop the
 * drop clip.
 */
using System;
using UnityEngine;

[Serializable]
public class waterRiceTap : MonoBehaviour
{
    private Animator anim;
    public GameObject hiddenSprite;
    public GameObject stoveButton;
    private bool detected;
    public AudioClip dropSound;

    public virtual void Start()
    {
        // Every instance zeroes the shared counter here. The objects present at scene load run
        // Start before any Update, so no tap is lost.
        AppController.boiledRice = 0;
    }

    public virtual void Awake()
    {
        this.anim = (Animator) this.GetComponent(typeof(Animator));
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !this.detected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                AppController.boiledRice++;
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                this.anim.SetTrigger("Move");
                this.detected = true;
            }
        }
    }

    public virtual void DropSound()
    {
        this.audio.PlayOneShot(this.dropSound);
    }

    public virtual void StopSound()
    {
        this.audio.Stop();
    }

    public virtual void ShowSprite()
    {
        this.hiddenSprite.SetActive(true);
        // Example: after the first tap the count is 1, so only the sprite appears. After the
        // second tap it is 2 and the stove button appears as well.
        if (AppController.boiledRice == 2)
        {
            this.stoveButton.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
