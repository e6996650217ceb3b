// Stand-in for the Unity engine's 2D graphics and physics: Texture2D (real pixels, rows from the
// bottom), Sprite, Renderer, SpriteRenderer, Camera (orthographic, 100 screen pixels a world unit),
// Screen, Canvas, the 2D colliders and Physics2D, with trigger messages. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public readonly int width, height;
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }

        public void SetPixel(int x, int y, Color c)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c;
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors, 0); }

        /// <summary>
        /// miplevel is ignored here, where a texture has a single pixel array; Unity reads the
        /// given mip level.
        /// </summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            for (int j = 0; j < blockHeight; j++) Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
        }

        void CheckBlock(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height)
                throw new ArgumentException("Texture rectangle is out of bounds");
        }

        /// <summary>
        /// This is empty here. In Unity, Apply uploads the changed pixels to the GPU, but this stub
        /// draws nothing and reads its pixel array directly.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        internal Vector2 normalizedPivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, normalizedPivot = pivot };
        }

        /// <summary>The sprite's size in world units, at 100 pixels a unit.</summary>
        internal Vector2 worldSize { get { return new Vector2(rect.width / 100, rect.height / 100); } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 800 by 600 and can be assigned; in Unity they report the window's
        /// size and are read-only.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            // Takes the first enabled camera on an active object; Unity's Camera.main is the first
            // enabled camera tagged MainCamera.
            get { return (Camera)Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => c is Camera && ((Camera)c).enabled); }
        }

        /// <summary>
        /// Ignores rect, rotation and projection size and always uses 100 screen pixels a world
        /// unit; in Unity the result also depends on orthographicSize and the viewport rect.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / 100, c.y + (p.y - Screen.height / 2f) / 100, c.z + p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) * 100 + Screen.width / 2f) / Screen.width, ((p.y - c.y) * 100 + Screen.height / 2f) / Screen.height, p.z - c.z);
        }
    }

    public class Canvas : Behaviour { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>The box around the sprite on this object, times its scale; empty with no sprite.</summary>
        internal virtual Vector2 localSize
        {
            get
            {
                SpriteRenderer sr = GetComponent<SpriteRenderer>();
                return sr == null || sr.sprite == null ? Vector2.zero : sr.sprite.worldSize;
            }
        }

        public Bounds bounds
        {
            get
            {
                SpriteRenderer sr = GetComponent<SpriteRenderer>();
                Vector2 pivot = sr != null && sr.sprite != null && !(this is BoxCollider2D) ? sr.sprite.normalizedPivot : new Vector2(0.5f, 0.5f);
                Vector3 scale = transform.lossyScale;
                Vector2 local = localSize;
                Vector2 size = new Vector2(Math.Abs(local.x * scale.x), Math.Abs(local.y * scale.y));
                Vector3 centre = transform.position + new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0);
                return new Bounds(centre, size);
            }
        }

        internal bool Contains(Vector2 p) { return Overlaps(bounds, new Bounds(p, Vector3.zero)); }
        internal bool Overlaps(Collider2D o) { return Overlaps(bounds, o.bounds); }

        /// <summary>Whether two boxes meet in x and y; 2D physics leaves z out.</summary>
        static bool Overlaps(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
        internal override Vector2 localSize { get { return size == Vector2.zero ? base.localSize : size; } }
    }

    public class PolygonCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static List<Collider2D> Colliders()
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
        }

        internal static IEnumerable<Collider2D> Under(Vector2 point) { return Colliders().Where(c => c.Contains(point)); }

        /// <summary>With a zero direction, as the game calls it: every collider under the point.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            return Under(origin).Select(c => new RaycastHit2D { collider = c }).ToArray();
        }

        internal static void SendTriggers()
        {
            List<Collider2D> all = Colliders();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    a.gameObject.SendMessage("OnTriggerStay2D", b);
                    b.gameObject.SendMessage("OnTriggerStay2D", a);
                }
        }
    }
}
