// Stand-in for the Unity engine, written for this project (not Unity's code): sprites, colliders as
// boxes, rigidbodies that only mark an object for triggers, sounds that print, and the UI text.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public sealed class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    /// <summary>A box of size around its object's position plus offset.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        Vector2 Center => new Vector2(transform.position.x + offset.x, transform.position.y + offset.y);

        public bool OverlapPoint(Vector2 point) =>
            Math.Abs(point.x - Center.x) <= size.x / 2 && Math.Abs(point.y - Center.y) <= size.y / 2;

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(Center.x - other.Center.x) < (size.x + other.size.x) / 2 && Math.Abs(Center.y - other.Center.y) < (size.y + other.size.y) / 2;
    }

    public sealed class BoxCollider2D : Collider2D { }

    public sealed class PolygonCollider2D : Collider2D { }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>No gravity or motion: it only lets its object's colliders meet triggers.</summary>
    public sealed class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;
    }

    public sealed class AudioClip : Object { }

    /// <summary>No audio device: Play prints which source plays which clip.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine($"[sound] {gameObject.name} plays {(clip ? clip.name : "nothing")}");
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
    }
}
