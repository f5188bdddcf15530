/*
 * Runs the vegetable-cutting sequence as a small state machine held in detected. At each even
 * value a tap fires the next trigger: 0 fires KnifeTap, 2 CabbageTap, 4 CucumberTap and 6
 * CarrotTap. The state then moves to the following odd value, so further taps are ignored while
 * that step plays. CabbageStart, CucumberStart, CarrotStart and SceneEnd set the next even value,
 * and the sequence only advances when they are called. At 8, Update shows the navigation buttons
 * and moves to 9, which ends the sequence.
 */
using System;
using UnityEngine;

[Serializable]
public class VegieCut : MonoBehaviour
{
    private Animator anim;
    private int detected;
    public GameObject btnNext;
    public GameObject btnPrevious;
    public AudioClip impact;
    public AudioClip click;

    public virtual void Awake()
    {
        this.anim = (Animator) this.GetComponent(typeof(Animator));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                // These are separate if statements, but each one turns an even value into the
                // following odd one, so a single tap advances at most one step.
                if (this.detected == 0)
                {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    this.anim.SetTrigger("KnifeTap");
                    this.detected = 1;
                }
                if (this.detected == 2)
                {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    this.anim.SetTrigger("CabbageTap");
                    this.detected = 3;
                }
                if (this.detected == 4)
                {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    this.anim.SetTrigger("CucumberTap");
                    this.detected = 5;
                }
                if (this.detected == 6)
                {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    this.anim.SetTrigger("CarrotTap");
                    this.detected = 7;
                }
            }
        }
        // Checked outside the touch block, so the buttons appear in the first frame after SceneEnd
        // even with no finger down. Setting 9 keeps this from running again.
        if (this.detected == 8)
        {
            this.btnNext.SetActive(true);
            this.btnPrevious.SetActive(true);
            this.detected = 9;
        }
    }

    /// <summary>
    /// clickSound and CutSound play the click and impact clips as one-shots on this AudioSource.
    /// </summary>
    public virtual void clickSound()
    {
        this.audio.PlayOneShot(this.click);
    }

    public virtual void CutSound()
    {
        this.audio.PlayOneShot(this.impact);
    }

    public virtual void CabbageStart()
    {
        this.detected = 2;
    }

    public virtual void CucumberStart()
    {
        this.detected = 4;
    }

    public virtual void CarrotStart()
    {
        this.detected = 6;
    }

    public virtual void SceneEnd()
    {
        this.detected = 8;
    }

    public virtual void Main()
    {
    }
}
