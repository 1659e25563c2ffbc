// A stand-in for SilverSprite (the XNA game API on Silverlight): the graphics device, textures, fonts
// and the sprite batch, drawn with System.Drawing into a back buffer bitmap.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SilverArcade.SilverSprite.Graphics
{
    public class GraphicsDevice
    {
        internal Bitmap BackBuffer;

        internal GraphicsDevice(int width, int height)
        {
            Resize(width, height);
        }

        public Viewport Viewport { get { return new Viewport(BackBuffer.Width, BackBuffer.Height); } }

        internal void Resize(int width, int height)
        {
            BackBuffer?.Dispose();
            BackBuffer = new Bitmap(width, height);
        }

        public void Clear(Color color)
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(BackBuffer))
                graphics.Clear(color.Value);
        }
    }

    public struct Viewport
    {
        internal Viewport(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class GraphicsAdapter
    {
        public static GraphicsAdapter DefaultAdapter { get; } = new GraphicsAdapter();

        public DisplayMode CurrentDisplayMode { get { return new DisplayMode(Screen.PrimaryScreen.Bounds.Size); } }
    }

    public class DisplayMode
    {
        internal DisplayMode(Size size)
        {
            Width = size.Width;
            Height = size.Height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class Texture2D
    {
        internal readonly Bitmap Bitmap;

        internal Texture2D(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
            : this(new Bitmap(width, height)) { }

        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }

        /// <summary>Sets the pixels, row by row.</summary>
        public void SetData(Color[] data)
        {
            // Data shorter than the texture leaves the remaining pixels unchanged; XNA's SetData
            // throws when the array length doesn't match the texture.
            for (int i = 0; i < data.Length; i++)
                Bitmap.SetPixel(i % Width, i / Width, data[i].Value);
        }
    }

    public class SpriteFont
    {
        private static readonly System.Drawing.Graphics measurer = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));
        internal readonly Font Font;

        /// <summary>Reads FontName and Size from an XNA font description.</summary>
        internal SpriteFont(string descriptionFile)
        {
            // Reads the XML description at run time, whereas XNA loads a font compiled by its
            // content pipeline.
            XElement description = XDocument.Load(descriptionFile).Root;
            Font = new Font((string)description.Element("Asset").Element("FontName"),
                (float)description.Element("Asset").Element("Size"));
        }

        public Vector2 MeasureString(string text)
        {
            // GDI+ pads the measured text, so the sizes differ from XNA's, which adds up glyph
            // widths.
            SizeF size = measurer.MeasureString(text, Font);
            return new Vector2(size.Width, size.Height);
        }
    }

    public enum SpriteEffects { None, FlipHorizontally }

    public class SpriteBatch
    {
        private readonly GraphicsDevice graphicsDevice;
        private System.Drawing.Graphics graphics;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        public void Begin()
        {
            // There is no check for a batch already begun, or for Draw without Begin, where XNA
            // throws InvalidOperationException; here a Draw without Begin meets a null graphics
            // object.
            graphics = System.Drawing.Graphics.FromImage(graphicsDevice.BackBuffer);
            // Nearest-neighbour scaling, where XNA's default Begin samples with LinearClamp.
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = PixelOffsetMode.Half;
        }

        public void End()
        {
            graphics.Dispose();
            graphics = null;
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            Rectangle d = destinationRectangle;
            // Each Draw paints into the back buffer at once, while XNA's default deferred batch
            // draws everything at End.
            DrawImage(texture, new[] { new PointF(d.X, d.Y), new PointF(d.X + d.Width, d.Y), new PointF(d.X, d.Y + d.Height) },
                new System.Drawing.Rectangle(0, 0, texture.Width, texture.Height), color);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color)
        {
            Draw(texture, position, sourceRectangle, color, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
        }

        /// <summary>Draws the part of the source rectangle that lies inside the texture, scaled and
        /// rotated about the origin; the layer depth plays no part, later draws go on top.</summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            System.Drawing.Rectangle source = new System.Drawing.Rectangle(0, 0, texture.Width, texture.Height);
            if (sourceRectangle.HasValue)
            {
                Rectangle r = sourceRectangle.Value;
                source.Intersect(new System.Drawing.Rectangle(r.X, r.Y, r.Width, r.Height));
                origin = origin - new Vector2(source.X - r.X, source.Y - r.Y);
            }
            if (source.Width <= 0 || source.Height <= 0)
                return;
            float left = -origin.X * scale, top = -origin.Y * scale;
            float right = left + source.Width * scale, bottom = top + source.Height * scale;
            if (effects == SpriteEffects.FlipHorizontally)
            {
                float swap = left;
                left = right;
                right = swap;
            }
            float cos = (float)System.Math.Cos(rotation), sin = (float)System.Math.Sin(rotation);
            System.Func<float, float, PointF> corner = (x, y) => new PointF(position.X + x * cos - y * sin, position.Y + x * sin + y * cos);
            DrawImage(texture, new[] { corner(left, top), corner(right, top), corner(left, bottom) }, source, color);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color.Value))
                graphics.DrawString(text, spriteFont.Font, brush, position.X, position.Y);
        }

        /// <summary>Draws the source part of the texture onto the corners (upper left, upper right and
        /// lower left), tinted by the colour unless it is white. The part is copied out first, since
        /// libgdiplus shrinks a source part that doesn't start at the image's corner.</summary>
        private void DrawImage(Texture2D texture, PointF[] corners, System.Drawing.Rectangle source, Color color)
        {
            Bitmap part = source.Size == texture.Bitmap.Size ? texture.Bitmap : texture.Bitmap.Clone(source, texture.Bitmap.PixelFormat);
            System.Drawing.Color tint = color.Value;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                if (tint.ToArgb() != System.Drawing.Color.White.ToArgb())
                {
                    attributes.SetColorMatrix(new ColorMatrix(new[]
                    {
                        new[] { tint.R / 255f, 0, 0, 0, 0 },
                        new[] { 0, tint.G / 255f, 0, 0, 0 },
                        new[] { 0, 0, tint.B / 255f, 0, 0 },
                        new[] { 0, 0, 0, tint.A / 255f, 0 },
                        new[] { 0, 0, 0, 0, 1f },
                    }));
                }
                graphics.DrawImage(part, corners, new RectangleF(0, 0, part.Width, part.Height), GraphicsUnit.Pixel, attributes);
            }
            if (part != texture.Bitmap)
                part.Dispose();
        }
    }
}
