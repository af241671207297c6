// Stand-in for the Unity engine, written for this project (not Unity's code): vectors, time, random
// numbers, the touch input that the host sets and the camera over a fixed screen.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random draw = new();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => draw.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>One touch at most, in screen pixels, as the host sets it for the next frame.</summary>
    public static class Input
    {
        static Touch? touch;

        public static int touchCount => touch.HasValue ? 1 : 0;
        public static Touch GetTouch(int index) => touch.Value;

        public static void SetTouch(Vector2 position, TouchPhase phase) => touch = new Touch { position = position, phase = phase };

        /// <summary>An ended touch is gone in the next frame; a new or moved one stays where it is.</summary>
        internal static void EndFrame()
        {
            if (touch?.phase == TouchPhase.Ended) touch = null;
            else if (touch.HasValue) SetTouch(touch.Value.position, TouchPhase.Stationary);
        }
    }

    /// <summary>An orthographic camera over a fixed portrait screen.</summary>
    public sealed class Camera : Behaviour
    {
        public const float pixelWidth = 720, pixelHeight = 1280;
        public float orthographicSize = 5;
        static Camera current;

        public static Camera main => current ? current : current = Engine.Objects().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        float HalfWidth => orthographicSize * pixelWidth / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            transform.position.x + (p.x / pixelWidth * 2 - 1) * HalfWidth,
            transform.position.y + (p.y / pixelHeight * 2 - 1) * orthographicSize, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            ((p.x - transform.position.x) / HalfWidth + 1) / 2 * pixelWidth,
            ((p.y - transform.position.y) / orthographicSize + 1) / 2 * pixelHeight, p.z);
    }
}
