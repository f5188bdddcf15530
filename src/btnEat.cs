/*
 * Starts the eating phase. A tap on this button logs a UX/touch/Eat analytics event and plays the
 * click sound. It then enables EatAddOn on addOn and EatSushi on the three sushi pieces, and
 * finally hides itself. Because it is hidden, its Update stops and the same tap cannot start
 * eating twice.
 */
using System;
using UnityEngine;

[Serializable]
public class btnEat : MonoBehaviour
{
    private bool detected;
    public GameObject addOn;
    public GameObject sushi1;
    public GameObject sushi2;
    public GameObject sushi3;

    public virtual void Start()
    {
    }

    public virtual void Awake()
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
                // The four values, the last of them null, are passed in order to the
                // generateGAEvent method of the Android activity.
                GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "touch", "Eat", null);
                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                ((EatAddOn) this.addOn.GetComponent(typeof(EatAddOn))).enabled = true;
                ((EatSushi) this.sushi1.GetComponent(typeof(EatSushi))).enabled = true;
                ((EatSushi) this.sushi2.GetComponent(typeof(EatSushi))).enabled = true;
                ((EatSushi) this.sushi3.GetComponent(typeof(EatSushi))).enabled = true;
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
