// Stand-in for Emgu CV's Mat and IImage, which no package registry here serves: a picture of BGR pixels,
// one byte a channel, row after row.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Emgu.CV
{
    public interface IImage
    {
        Bitmap Bitmap { get; }
    }

    public class Mat : IImage
    {
        internal byte[] Data = new byte[0];

        public Mat()
        {
        }

        public Mat(Mat mat, Rectangle roi)
        {
            Create(roi.Height, roi.Width);
            for (int y = 0; y < Rows; y++)
            {
                Buffer.BlockCopy(mat.Data, ((roi.Y + y) * mat.Cols + roi.X) * 3, Data, y * Cols * 3, Cols * 3);
            }
        }

        public int Rows { get; private set; }

        public int Cols { get; private set; }

        public Bitmap Bitmap
        {
            get
            {
                var bitmap = new Bitmap(Cols, Rows, PixelFormat.Format24bppRgb);
                BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, Cols, Rows), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                for (int y = 0; y < Rows; y++)
                {
                    Marshal.Copy(Data, y * Cols * 3, bits.Scan0 + y * bits.Stride, Cols * 3);
                }
                bitmap.UnlockBits(bits);
                return bitmap;
            }
        }

        /// <summary>
        /// The channel's value at a point between the pixel centres, interpolated bilinearly; a point
        /// outside the picture takes the nearest edge.
        /// </summary>
        internal double Sample(double x, double y, int channel)
        {
            x = Math.Min(Math.Max(x, 0), Cols - 1.001);
            y = Math.Min(Math.Max(y, 0), Rows - 1.001);
            int x0 = (int)x, y0 = (int)y;
            double value = 0;
            for (int k = 0; k < 4; k++)
            {
                double weight = Math.Abs(1 - (k & 1) - (x - x0)) * Math.Abs(1 - (k >> 1) - (y - y0));
                value += weight * Data[((y0 + (k >> 1)) * Cols + x0 + (k & 1)) * 3 + channel];
            }
            return value;
        }

        internal void Create(int rows, int cols, byte[] data = null)
        {
            Rows = rows;
            Cols = cols;
            Data = data ?? new byte[rows * cols * 3];
        }
    }
}
