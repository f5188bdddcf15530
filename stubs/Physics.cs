/*
 * Stands in for Unity's vectors, rectangles, colours and Mathf, the main camera and 2D physics: an
 * orthographic camera 12.8 units tall centred on 0,0, and box colliders that Physics2D.OverlapPoint
 * finds on active objects.
 */
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int) Math.Floor(f);
        }
    }

    public class Camera
    {
        public static readonly Camera main = new Camera();
        // Half the view's height in world units: 12.8 units from the bottom of the screen to the top.
        public float orthographicSize = 6.4f;

        private float PixelsPerUnit
        {
            get { return Screen.height / (2 * this.orthographicSize); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) / this.PixelsPerUnit, (position.y - Screen.height / 2f) / this.PixelsPerUnit, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * this.PixelsPerUnit + Screen.width / 2f, position.y * this.PixelsPerUnit + Screen.height / 2f, position.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    // A box centred on its object, its size in world units.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 centre = this.transform.position;
            // The box ignores the object's scale here, whereas Unity's BoxCollider2D grows with
            // the transform's scale.
            return Math.Abs(point.x - centre.x) <= this.size.x / 2 && Math.Abs(point.y - centre.y) <= this.size.y / 2;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// A disabled collider is still found in this stub, unlike Unity, where disabled colliders
        /// are skipped.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                if (gameObject.activeInHierarchy && gameObject.GetComponent(typeof(Collider2D)) is Collider2D collider && collider.OverlapPoint(point))
                {
                    return collider;
                }
            }
            return null;
        }
    }
}
