// Stands in for the Unity engine, which can't be had here: the value types and maths that the
// scripts call, and no more.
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

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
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
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// Only these eight keys exist here, far fewer than Unity's KeyCode.
    /// </summary>
    public enum KeyCode { W, S, G, UpArrow, DownArrow, Escape, Space, Return }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)System.Math.Floor(f);
        }

        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            // Never returns max, since NextDouble stays below 1; Unity's float Range can return
            // max.
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
