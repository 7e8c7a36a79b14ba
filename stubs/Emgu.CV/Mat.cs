// Stand-in for the Emgu CV Mat class; a managed, pure C# replacement written from the
// project's calls. A Mat holds either 8-bit grey pixels (images and their regions) or
// double values (the 2x3 warp matrices and template match scores).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public class Mat : IDisposable
    {
        // Pixels live in Bytes at Offset, Step bytes per row; a region shares its parent's Bytes.
        internal byte[] Bytes;
        internal int Offset;
        internal int Step;
        // Used instead of Bytes when the Mat holds numbers rather than pixels.
        internal double[] Values;
        private int rows;
        private int cols;

        public Mat()
        {
        }

        /// <summary>A region of <paramref name="mat"/>; it reads and writes the parent's pixels.</summary>
        public Mat(Mat mat, Rectangle roi)
        {
            Bytes = mat.Bytes;
            Step = mat.Step;
            Offset = mat.Offset + roi.Y * mat.Step + roi.X;
            rows = roi.Height;
            cols = roi.Width;
        }

        internal Mat(byte[] pixels, int width, int height)
        {
            SetPixels(pixels, width, height);
        }

        internal Mat(double[] values, int width, int height)
        {
            Values = values;
            cols = width;
            rows = height;
        }

        public int Width
        {
            get { return cols; }
        }

        public int Height
        {
            get { return rows; }
        }

        public Bitmap Bitmap
        {
            get { return ToBitmap(GetPixels(), cols, rows); }
        }

        public Mat Clone()
        {
            if (Values != null)
            {
                return new Mat((double[])Values.Clone(), cols, rows);
            }
            return new Mat(GetPixels(), cols, rows);
        }

        public Image<TColor, TDepth> ToImage<TColor, TDepth>(bool tryShareData = false)
            where TColor : struct, IColor
            where TDepth : new()
        {
            return new Image<TColor, TDepth>(Clone());
        }

        /// <summary>dst = alpha * this + beta, rounded and kept within 0..255.</summary>
        public void ConvertTo(Mat dst, CvEnum.DepthType rtype, double alpha = 1, double beta = 0)
        {
            byte[] pixels = GetPixels();
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = Saturate(alpha * pixels[i] + beta);
            }
            dst.SetPixels(pixels, cols, rows);
        }

        public void Dispose()
        {
        }

        /// <summary>A packed copy of the pixels, row after row.</summary>
        internal byte[] GetPixels()
        {
            byte[] pixels = new byte[cols * rows];
            if (Bytes != null)
            {
                for (int y = 0; y < rows; y++)
                {
                    Buffer.BlockCopy(Bytes, Offset + y * Step, pixels, y * cols, cols);
                }
            }
            return pixels;
        }

        /// <summary>
        /// Writes packed pixels into this Mat. A Mat of the same size is written in place (so a
        /// region writes through to its parent); otherwise the Mat takes the new pixels.
        /// </summary>
        internal void SetPixels(byte[] pixels, int width, int height)
        {
            if (Bytes != null && width == cols && height == rows)
            {
                for (int y = 0; y < rows; y++)
                {
                    Buffer.BlockCopy(pixels, y * cols, Bytes, Offset + y * Step, cols);
                }
                return;
            }
            Bytes = pixels;
            Offset = 0;
            Step = width;
            Values = null;
            cols = width;
            rows = height;
        }

        internal void SetValues(double[] values, int width, int height)
        {
            Values = values;
            Bytes = null;
            cols = width;
            rows = height;
        }

        internal static byte Saturate(double value)
        {
            return value <= 0 ? (byte)0 : value >= 255 ? (byte)255 : (byte)Math.Round(value);
        }

        internal static Bitmap ToBitmap(byte[] pixels, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] row = new byte[data.Stride];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    byte v = pixels[y * width + x];
                    row[x * 3] = v;
                    row[x * 3 + 1] = v;
                    row[x * 3 + 2] = v;
                }
                System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }

        /// <summary>Grey value of every pixel: (299 R + 587 G + 114 B) / 1000.</summary>
        internal static byte[] FromBitmap(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            byte[] pixels = new byte[width * height];
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] row = new byte[width * 4];
            for (int y = 0; y < height; y++)
            {
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                for (int x = 0; x < width; x++)
                {
                    pixels[y * width + x] = (byte)((row[x * 4 + 2] * 299 + row[x * 4 + 1] * 587 + row[x * 4] * 114 + 500) / 1000);
                }
            }
            bitmap.UnlockBits(data);
            return pixels;
        }
    }
}
