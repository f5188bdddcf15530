/*
 * Leaves for another level on a tap. It plays the click sound and sets
 * AppController.chartBoostMainMenu, so ChartBoostInit shows a menu interstitial when it starts. It
 * then loads lvlNumber. detected keeps one touch from firing twice and is cleared when the touch
 * ends or is canceled.
 */
using System;
using UnityEngine;

[Serializable]
public class btnMainMenu : MonoBehaviour
{
    private bool detected;
    public int lvlNumber;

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
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                AppController.chartBoostMainMenu = true;
                Application.LoadLevel(this.lvlNumber);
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
