/*
 * Lets the player pick a plate or a topping by tapping. With type 0 the path "Addons/" plus typeNo
 * is stored as the plate path. With type 1 it is stored as the topping path and the topping is
 * marked active. In both cases the sprite is loaded from Resources into addOnObject's renderer and
 * the parent panel is hidden. PlateSprite and AddOnSprite read these shared paths in later scenes,
 * so each stored path must name a sprite under Resources.
 */
using System;
using UnityEngine;

[Serializable]
public class AddOnTap : MonoBehaviour
{
    public int type;
    public string typeNo;
    public GameObject addOnObject;
    private SpriteRenderer addSprite;
    private bool detected;

    public virtual void Awake()
    {
        // Cached once, because every pick swaps the sprite on this same renderer.
        this.addSprite = (SpriteRenderer) this.addOnObject.GetComponent(typeof(SpriteRenderer));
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
            if (Input.GetTouch(0).phase == TouchPhase.Began && !this.detected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                // A type other than 0 or 1 skips both branches and only hides the panel.
                if (this.type == 0)
                {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    // Example: typeNo "3" gives "Addons/3". The path is kept for later scenes and
                    // also loaded here.
                    AppController.plateName = "Addons/" + typeNo;
                    this.addSprite.sprite = (Sprite) Resources.Load(AppController.plateName, typeof(Sprite));
                }
                else if (this.type == 1)
                {
                    SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    AppController.addOnName = "Addons/" + typeNo;
                    // AddOnSprite reads this flag to decide whether the topping appears later. A
                    // plate pick leaves the flag as it was.
                    AppController.addOnActive = true;
                    this.addOnObject.SetActive(true);
                    this.addSprite.sprite = (Sprite) Resources.Load(AppController.addOnName, typeof(Sprite));
                }
                // Hides the whole parent panel. Inactive objects run no Update, so this button and
                // its sibling buttons stop taking taps.
                this.transform.parent.active = false;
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
