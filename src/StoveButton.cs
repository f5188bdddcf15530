/*
 * Handles the stove step of boiling rice. A tap on the stove's collider sets the animator's Start
 * trigger and plays a click. detected is never cleared here, so the stove reacts to one tap per
 * scene load. stoveStart plays the stove and boiling clips together on this AudioSource, SoundEnd
 * stops them, and EndScene reveals the next and previous buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class StoveButton : MonoBehaviour
{
    private Animator anim;
    public GameObject btnNext;
    public GameObject btnPrev;
    private bool detected;
    public AudioClip stoveSound;
    public AudioClip boilingSound;

    public virtual void Start()
    {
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
                this.anim.SetTrigger("Start");
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                this.detected = true;
            }
        }
    }

    public virtual void stoveStart()
    {
        this.audio.PlayOneShot(this.stoveSound);
        this.audio.PlayOneShot(this.boilingSound);
    }

    public virtual void SoundEnd()
    {
        // Stop halts everything this AudioSource is playing, including both one-shot clips started
        // in stoveStart.
        this.audio.Stop();
    }

    public virtual void EndScene()
    {
        this.btnNext.SetActive(true);
        this.btnPrev.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
