/*
 * Gathers the helper methods of the fish-cutting scene. BowlEnd and KnifeEnd clear
 * AppController.knifeSelected, which lets KnifeTap accept its next tap. The sound methods play the
 * drop and cut sounds, and EndScene shows the next and previous buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class ForTriggerCut : MonoBehaviour
{
    public GameObject btnNext;
    public GameObject btnPrev;
    public AudioClip cutSound;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void BowlEnd()
    {
        // Clears knifeSelected, not bowlSelected, so TapBowl stays locked after its single tap.
        AppController.knifeSelected = false;
    }

    public virtual void KnifeEnd()
    {
        AppController.knifeSelected = false;
    }

    public virtual void DropSushiSound()
    {
        SoundPoolInit.activity.Call<int>("playSound", 0, false);
    }

    public virtual void CutSound()
    {
        this.audio.PlayOneShot(this.cutSound);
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
