/*
 * Lets the player eat the topping in one bite. A tap on its collider plays sound 1 and deactivates
 * the object. btnEat turns this component on when eating begins.
 */
using System;
using UnityEngine;

[Serializable]
public class EatAddOn : MonoBehaviour
{
    private bool detected;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !this.detected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                SoundPoolInit.activity.Call<int>("playSound", 1, false);
                // The rest of this Update still runs this frame. After that the inactive object
                // runs no Update, so clearing detected below only matters if the object is shown
                // again.
                this.gameObject.SetActive(false);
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
