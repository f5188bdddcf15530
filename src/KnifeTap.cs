/*
 * Moves the cutting animation on the parent forward one slice per tap. Each accepted tap raises
 * cutInt and sets the trigger "Cut" plus that number. It then blocks further taps through
 * AppController.knifeSelected until BowlEnd or KnifeEnd clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class KnifeTap : MonoBehaviour
{
    private Animator anim;
    private int cutInt;
    private string triggerName;

    public virtual void Start()
    {
        AppController.bowlSelected = false;
    }

    public virtual void Awake()
    {
        // The animator is on the parent, so this object only supplies the collider that is tapped.
        this.anim = (Animator) this.transform.parent.GetComponent(typeof(Animator));
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !AppController.knifeSelected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                this.cutInt++;
                // Example: the third accepted tap makes cutInt 3 and fires the "Cut3" trigger.
                this.triggerName = "Cut" + this.cutInt.ToString();
                this.anim.SetTrigger(this.triggerName);
                AppController.knifeSelected = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
