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
        int i = this.originalSprite.texture.width;
        int j = this.originalSprite.texture.height;
        this.originalTextureDummy = new Texture2D(i, j);
        // Copies the whole texture, not just the sprite's rect. GetPixels needs the source texture
        // to be readable.
        this.originalTextureDummy.SetPixels(this.originalSprite.texture.GetPixels(0, 0, i, j));
        // Uploads the copied pixels. The new sprite reuses the original rect, with its pivot at
        // the center and 100 pixels per unit.
        this.originalTextureDummy.Apply();
        ((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create(this.originalTextureDummy, this.originalSprite.rect, new Vector2((float) 0.5, (float) 0.5), 100);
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
                SoundPoolInit.activity.Call<int>("playSound", new object[] { 1, false });
                this.Eating(new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y));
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
            Vector3 vector2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 point2 = new Vector2(vector2.x, vector2.y);
            if (!this.detected && this.collider2D == Physics2D.OverlapPoint(point2))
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
        Vector3 vector = Camera.main.WorldToScreenPoint(this.transform.position);
        Vector2 vector2 = new Vector2(vector.x, vector.y);
        // Finds the sprite's lower-left corner on screen: its screen center minus half the texture
        // size as passed through getMWidth and getMHeight. Example: a center at (400, 300) with
        // halves of 100 and 80 gives (300, 220).
        Vector2 vector3 = new Vector2(vector2.x - AppController.getMWidth(this.maskedSprite.width) / 2, vector2.y - AppController.getMHeight(this.maskedSprite.height) / 2);
        // Touch offset from that corner in screen pixels. A touch at (350, 260) gives (50, 40).
        Vector2 vector4 = new Vector2(touchPos.x - vector3.x, touchPos.y - vector3.y);
        for (int i = 0; i < this.dummyTexture.width; i++)
        {
            for (int j = 0; j < this.dummyTexture.height; j++)
            {
                // The offset passes through getRWidth across and getRHeight up, and the stamp is
                // centered on the result. Example: a 20 by 20 stamp over (50, 40) covers x from 40
                // to 59 and y from 30 to 49.
                Vector2 vector5 = new Vector2(AppController.getRWidth(vector4.x) - this.dummyTexture.width / 2 + i, AppController.getRHeight(vector4.y) - this.dummyTexture.height / 2 + j);
                // Only transparent stamp pixels cut, and only inside the texture.
                if (this.dummyTexture.GetPixel(i, j).a == 0 && vector5.x < this.maskedSprite.width && vector5.x >= 0 && vector5.y < this.maskedSprite.height && vector5.y >= 0)
                {
                    this.colorPixel = this.maskedSprite.GetPixel(Mathf.FloorToInt(vector5.x), Mathf.FloorToInt(vector5.y));
                    // Keeps the pixel's color and zeroes only its alpha.
                    this.colorPixel.a = 0;
                    this.maskedSprite.SetPixel(Mathf.FloorToInt(vector5.x), Mathf.FloorToInt(vector5.y), this.colorPixel);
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
