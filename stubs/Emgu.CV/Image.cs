// Stand-in for the Emgu CV Image<TColor, TDepth> class; a managed, pure C# replacement
// written from the project's calls. Only 8-bit grey images (Image<Gray, byte>) are held.
using System;
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public class Image<TColor, TDepth>
        where TColor : struct, IColor
        where TDepth : new()
    {
        private readonly Mat mat;

        public Image(string fileName)
        {
            using (Bitmap bitmap = new Bitmap(fileName))
            {
                mat = new Mat(Mat.FromBitmap(bitmap), bitmap.Width, bitmap.Height);
            }
        }

        public Image(Bitmap bitmap)
        {
            mat = new Mat(Mat.FromBitmap(bitmap), bitmap.Width, bitmap.Height);
        }

        internal Image(Mat mat)
        {
            this.mat = mat;
        }

        /// <summary>The image's pixels as a Mat; regions of it share the image's pixels.</summary>
        public Mat Mat
        {
            get { return mat; }
        }

        public int Width
        {
            get { return mat.Width; }
        }

        public int Height
        {
            get { return mat.Height; }
        }

        public Size Size
        {
            get { return new Size(mat.Width, mat.Height); }
        }

        /// <summary>Data[y, x, 0] is the grey value at (x, y).</summary>
        public PixelData Data
        {
            get { return new PixelData(mat); }
        }

        /// <summary>A new bitmap holding a copy of the pixels.</summary>
        public Bitmap Bitmap
        {
            get { return mat.Bitmap; }
        }

        public Image<TColor, TDepth> Clone()
        {
            return new Image<TColor, TDepth>(mat.Clone());
        }

        /// <summary>The image scaled by <paramref name="scale"/> in both directions.</summary>
        public Image<TColor, TDepth> Resize(double scale, Inter interpolationType)
        {
            int width = (int)(Width * scale);
            int height = (int)(Height * scale);
            // Centres of destination pixels map back to the source: x = (x' + 0.5) / scale - 0.5.
            double[] map = { 1 / scale, 0, 0.5 / scale - 0.5, 0, 1 / scale, 0.5 / scale - 0.5 };
            byte[] pixels = CvInvoke.WarpPixels(mat.GetPixels(), Width, Height, map, width, height, interpolationType, BorderType.Reflect101, 0);
            return new Image<TColor, TDepth>(new Mat(pixels, width, height));
        }

        /// <summary>Draws the rectangle's outline <paramref name="thickness"/> wide; a negative thickness fills it.</summary>
        public void Draw(Rectangle rect, TColor color, int thickness)
        {
            byte value = Mat.Saturate(color.MCvScalar.V0);
            rect.Intersect(new Rectangle(Point.Empty, Size));
            Rectangle inner = thickness < 0 ? Rectangle.Empty : Rectangle.Inflate(rect, -thickness, -thickness);
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    if (!inner.Contains(x, y))
                    {
                        mat.Bytes[mat.Offset + y * mat.Step + x] = value;
                    }
                }
            }
        }

        /// <summary>Lets an image be passed wherever a Mat is taken; both share the pixels.</summary>
        public static implicit operator Mat(Image<TColor, TDepth> image)
        {
            return image.mat;
        }
    }

    /// <summary>Reads the pixels of an image by [row, column, channel].</summary>
    public struct PixelData
    {
        private readonly Mat mat;

        internal PixelData(Mat mat)
        {
            this.mat = mat;
        }

        public byte this[int y, int x, int channel]
        {
            get { return mat.Bytes[mat.Offset + y * mat.Step + x]; }
        }
    }
}
