/*
 * Stands in for Unity's Animator, SpriteRenderer, Sprite, Texture2D and Resources. There is no
 * renderer: a texture is a real pixel array, and the game's art is not in this repository, so
 * Resources.Load answers a blank placeholder sprite named by its path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            this.triggers.Add(name);
            Engine.Print(this.gameObject.name + ": trigger " + name);
        }
    }

    public class SpriteRenderer : Component
    {
        private Sprite shownSprite;
        private bool shown = true;

        public Sprite sprite
        {
            get { return this.shownSprite; }
            set
            {
                this.shownSprite = value;
                Engine.Print(this.gameObject.name + ": sprite " + (value == null ? "removed" : value.name == "" ? "replaced" : value.name));
            }
        }

        public bool enabled
        {
            get { return this.shown; }
            set
            {
                this.shown = value;
                Engine.Print(this.gameObject.name + ": sprite " + (value ? "shown" : "hidden"));
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, name = "" };
        }
    }

    public class Texture2D : Object
    {
        private readonly Color[] pixels;

        // A new texture is fully transparent.
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            this.pixels = new Color[width * height];
        }

        public int width { get; private set; }
        public int height { get; private set; }

        public Color GetPixel(int x, int y)
        {
            return this.pixels[y * this.width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            this.pixels[y * this.width + x] = color;
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            return Enumerable.Range(0, blockWidth * blockHeight).Select(i => this.GetPixel(x + i % blockWidth, y + i / blockWidth)).ToArray();
        }

        public void SetPixels(Color[] colors)
        {
            colors.CopyTo(this.pixels, 0);
        }

        // Uploads to the graphics card in Unity; here the pixel array is all there is.
        public void Apply()
        {
        }
    }

    public static class Resources
    {
        // An opaque white 100 x 100 sprite, readable, named by the path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance != typeof(Sprite))
            {
                return null;
            }
            Texture2D texture = new Texture2D(100, 100) { name = path };
            texture.SetPixels(Enumerable.Repeat(new Color(1, 1, 1, 1), 100 * 100).ToArray());
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
            sprite.name = path;
            return sprite;
        }
    }
}
