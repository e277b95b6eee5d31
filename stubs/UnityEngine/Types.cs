// Stand-in for the engine's (UnityEngine) small value types and attributes: Color, AnimationCurve,
// Texture2D, SerializeField and Header. The renderer is not rebuilt: a texture keeps its bytes.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>
    /// A curve is drawn in the engine's editor; the blank one is the straight ramp from 0 to 1.
    /// </summary>
    public class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return Math.Clamp(time, 0f, 1f);
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
        }

        public byte[] bytes { get; private set; }

        public bool LoadImage(byte[] data)
        {
            bytes = data;
            return data != null && data.Length > 0;
        }
    }
}
