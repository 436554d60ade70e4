// Stand-in for Tizen.NUI's value types (colors, sizes, positions, vectors, rotations, property maps): plain holders of what they are given.
using System;
using System.Collections.Generic;

namespace Tizen.NUI
{
    public class Color
    {
        public Color(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>
        /// Only four named colors in this stub; Tizen.NUI's Color has many more.
        /// </summary>
        public static Color White => new Color(1, 1, 1, 1);
        public static Color Black => new Color(0, 0, 0, 1);
        public static Color Yellow => new Color(1, 1, 0, 1);
        public static Color Green => new Color(0, 1, 0, 1);

        public float R { get; }
        public float G { get; }
        public float B { get; }
        public float A { get; }
    }

    public class Size
    {
        public Size(float width, float height, float depth = 0)
        {
            Width = width;
            Height = height;
            Depth = depth;
        }

        public float Width { get; }
        public float Height { get; }
        public float Depth { get; }
    }

    public class Size2D
    {
        public Size2D(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class Position
    {
        public Position(float x, float y, float z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; }
        public float Y { get; }
        public float Z { get; }

        public static Position operator -(Position a, Position b) => new Position(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    public class Position2D
    {
        public Position2D(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public int Y { get; }
    }

    // Anchor points as fractions of the parent's / the view's own size.
    public static class ParentOrigin
    {
        public static Position TopLeft => new Position(0, 0, 0.5f);
        public static Position Center => new Position(0.5f, 0.5f, 0.5f);
    }

    public static class PivotPoint
    {
        public static Position TopLeft => new Position(0, 0, 0.5f);
        public static Position Center => new Position(0.5f, 0.5f, 0.5f);
    }

    public static class PositionAxis
    {
        public static Vector3 Y => Vector3.YAxis;
    }

    public class Vector2
    {
        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }

        public float Length() => MathF.Sqrt(X * X + Y * Y);
    }

    public class Vector3
    {
        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 YAxis => new Vector3(0, 1, 0);

        public float X { get; }
        public float Y { get; }
        public float Z { get; }
    }

    public class Degree
    {
        public Degree(float value) => Value = value;

        public float Value { get; }
    }

    public class Radian
    {
        public Radian(Degree degree) => Value = degree.Value * MathF.PI / 180;

        public float Value { get; }
    }

    public class Rotation
    {
        public Rotation(Radian angle, Vector3 axis)
        {
            Angle = angle;
            Axis = axis;
        }

        public Radian Angle { get; }
        public Vector3 Axis { get; }
    }

    /// <summary>
    /// Empty in this stub, unlike Tizen.NUI's Rectangle, which has X, Y, Width and Height.
    /// </summary>
    public class Rectangle
    {
    }

    public enum HorizontalAlignment
    {
        /// <summary>
        /// Only Center here; Tizen.NUI also has Begin and End.
        /// </summary>
        Center,
    }

    public enum VerticalAlignment
    {
        /// <summary>
        /// Only Center here; Tizen.NUI also has Top and Bottom.
        /// </summary>
        Center,
    }

    public class PropertyValue
    {
        /// <summary>
        /// Takes only a string here; Tizen.NUI's PropertyValue also takes numbers, bools, colors,
        /// vectors and more.
        /// </summary>
        public PropertyValue(string value) => Value = value;

        public object Value { get; }
    }

    public class PropertyMap
    {
        private readonly Dictionary<string, PropertyValue> _items = new Dictionary<string, PropertyValue>();

        public PropertyMap Add(string key, PropertyValue value)
        {
            _items[key] = value;
            return this;
        }
    }
}
