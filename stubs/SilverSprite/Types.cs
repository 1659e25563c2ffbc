// A stand-in for SilverSprite (the XNA game API on Silverlight): its vector, point, rectangle and
// colour types.
namespace SilverArcade.SilverSprite
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        /// <summary>
        /// Vectors multiply only with each other, component by component; XNA's Vector2 can also be
        /// multiplied by a float.
        /// </summary>
        public static Vector2 operator *(Vector2 a, Vector2 b) { return new Vector2(a.X * b.X, a.Y * b.Y); }
        public static Vector2 operator /(Vector2 a, float divider) { return new Vector2(a.X / divider, a.Y / divider); }
    }

    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>True when the two overlap; rectangles that only touch at an edge don't.</summary>
        public bool Intersects(Rectangle other)
        {
            return other.X < X + Width && X < other.X + other.Width &&
                other.Y < Y + Height && Y < other.Y + other.Height;
        }
    }

    public struct Color
    {
        /// <summary>
        /// Wraps a System.Drawing colour, and only the listed names can be made; XNA's Color is
        /// packed RGBA and can also be built from its components.
        /// </summary>
        internal readonly System.Drawing.Color Value;

        private Color(System.Drawing.Color value)
        {
            Value = value;
        }

        public static Color White { get { return new Color(System.Drawing.Color.White); } }
        public static Color Red { get { return new Color(System.Drawing.Color.Red); } }
        public static Color Orange { get { return new Color(System.Drawing.Color.Orange); } }
        public static Color Silver { get { return new Color(System.Drawing.Color.Silver); } }
        public static Color BlueViolet { get { return new Color(System.Drawing.Color.BlueViolet); } }
        public static Color Cyan { get { return new Color(System.Drawing.Color.Cyan); } }
        public static Color Yellow { get { return new Color(System.Drawing.Color.Yellow); } }
        public static Color Blue { get { return new Color(System.Drawing.Color.Blue); } }
        public static Color Green { get { return new Color(System.Drawing.Color.Green); } }
        public static Color CornflowerBlue { get { return new Color(System.Drawing.Color.CornflowerBlue); } }
    }
}
