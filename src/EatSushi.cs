/*
 * Lets the player bite holes out of a sushi piece. Awake copies the sprite's texture into a new
 * Texture2D and swaps in a sprite built on that copy, so bites change only the copy. Each touch on
 * the collider calls Eating, and so does a mouse click when the platform is not Android. Eating
 * maps the screen point to texture pixels. For every fully transparent pixel of dummyTexture,
 * which serves as the bite stamp, it makes the matching sprite pixel transparent. btnEat turns
 * this component on.
 */
using System;
using UnityEngine;

[Serializable]
public class EatSushi : MonoBehaviour
{
    public Texture2D dummyTexture;
    private Sprite originalSprite;
    private Texture2D originalTextureDummy;
    private Texture2D maskedSprite;
    private Color colorPixel;
    private bool detected;

    public virtual void Awake()
    {
        this.CreateDummySprite();
        // Runs after CreateDummySprite, so this holds the copied texture that Eating edits, not
        // the original.
        this.maskedSprite = ((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite.texture;
    }

    public virtual void CreateDummySprite()
    {
        this.originalSprite = ((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite;
        int width = this.originalSprite.texture.width;
        int height = this.originalSprite.texture.height;
        this.originalTextureDummy = new Texture2D(width, height);
        // Copies the whole texture, not just the sprite's rect. GetPixels needs the source texture
        // to be readable.
        this.originalTextureDummy.SetPixels(this.originalSprite.texture.GetPixels(0, 0, width, height));
        // Uploads the copied pixels. The new sprite reuses the original rect, with its pivot at
        // the center and 100 pixels per unit.
        this.originalTextureDummy.Apply();
        ((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create(this.originalTextureDummy, this.originalSprite.rect, new Vector2(0.5f, 0.5f), 100);
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 fingerPos = new Vector2(converted.x, converted.y);
            // Each new touch on this collider takes one bite, and detected stops a held finger
            // from biting again.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !this.detected && this.collider2D == Physics2D.OverlapPoint(fingerPos))
            {
                SoundPoolInit.activity.Call<int>("playSound", 1, false);
                this.Eating(Input.GetTouch(0).position);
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
        else
        {
            // With no touch, or with more than one, the guard is released.
            this.detected = false;
        }
        // Mouse path, which runs only when the platform is not Android.
        if (Input.GetMouseButtonDown(0) && Application.platform != RuntimePlatform.Android)
        {
            Vector3 converted = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 clickPos = new Vector2(converted.x, converted.y);
            if (!this.detected && this.collider2D == Physics2D.OverlapPoint(clickPos))
            {
                this.Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                this.detected = true;
            }
        }
        else
        {
            this.detected = false;
        }
    }

    public virtual void Eating(Vector2 touchPos)
    {
        Vector3 center = Camera.main.WorldToScreenPoint(this.transform.position);
        // Finds the sprite's lower-left corner on screen: its screen center minus half the texture
        // size as passed through getMWidth and getMHeight. Example: a center at (400, 300) with
        // halves of 100 and 80 gives (300, 220).
        Vector2 corner = new Vector2(center.x - AppController.getMWidth(this.maskedSprite.width) / 2, center.y - AppController.getMHeight(this.maskedSprite.height) / 2);
        // Touch offset from that corner in screen pixels. A touch at (350, 260) gives (50, 40).
        Vector2 offset = new Vector2(touchPos.x - corner.x, touchPos.y - corner.y);
        for (int i = 0; i < this.dummyTexture.width; i++)
        {
            for (int j = 0; j < this.dummyTexture.height; j++)
            {
                // The offset passes through getRWidth across and getRHeight up, and the stamp is
                // centered on the result. Example: a 20 by 20 stamp over (50, 40) covers x from 40
                // to 59 and y from 30 to 49.
                Vector2 pixel = new Vector2(AppController.getRWidth(offset.x) - this.dummyTexture.width / 2 + i, AppController.getRHeight(offset.y) - this.dummyTexture.height / 2 + j);
                // Only transparent stamp pixels cut, and only inside the texture.
                if (this.dummyTexture.GetPixel(i, j).a == 0 && pixel.x < this.maskedSprite.width && pixel.x >= 0 && pixel.y < this.maskedSprite.height && pixel.y >= 0)
                {
                    this.colorPixel = this.maskedSprite.GetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y));
                    // Keeps the pixel's color and zeroes only its alpha.
                    this.colorPixel.a = 0;
                    this.maskedSprite.SetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y), this.colorPixel);
                }
            }
        }
        // A single Apply after both loops uploads all changed pixels at once.
        this.maskedSprite.Apply();
    }

    public virtual void Main()
    {
    }
}
