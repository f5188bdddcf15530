/*
 * Turns a one-finger tap on this object's 2D collider into a swap: it plays a click sound, shows
 * addon and hides addoff. The detected flag makes one touch count only once, and it is cleared
 * when that touch ends or is canceled.
 */
using System;
using UnityEngine;

[Serializable]
public class AddButtonTap : MonoBehaviour
{
    private bool detected;
    public GameObject addon;
    public GameObject addoff;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            // The touch must begin inside this collider. OverlapPoint returns a single collider at
            // the point, so the tap only counts when that collider is this one.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !this.detected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                this.addon.SetActive(true);
                this.addoff.SetActive(false);
                this.detected = true;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (this.detected)
                {
                    this.detected = false;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
