/*
 * Starts the bowl animation on the parent with the BowlTap trigger when this collider is first
 * tapped. Start clears the shared AppController.bowlSelected flag, and the tap sets it. Nothing
 * here clears it again, so the bowl reacts to only one tap per scene load.
 */
using System;
using UnityEngine;

[Serializable]
public class TapBowl : MonoBehaviour
{
    private Animator anim;

    public virtual void Start()
    {
        AppController.bowlSelected = false;
    }

    public virtual void Awake()
    {
        this.anim = (Animator) this.transform.parent.GetComponent(typeof(Animator));
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !AppController.bowlSelected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                this.anim.SetTrigger("BowlTap");
                AppController.bowlSelected = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
