// Stand-in for Emgu CV's CvInvoke and the types that its calls take, which no package registry here
// serves: the few picture operations that the program calls, on BGR Mats.
using System;
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        /// <summary>
        /// Linear polar unwrapping: row a of dst holds the angle a/dsize.Height of a full turn, column r the
        /// radius r/dsize.Width of maxRadius.
        /// </summary>
        public static void WarpPolar(Mat src, Mat dst, Size dsize, PointF center, double maxRadius, Inter interpolationType, WarpPolarMode warpPolarMode)
        {
            var data = new byte[dsize.Width * dsize.Height * 3];
            for (int a = 0; a < dsize.Height; a++)
            {
                double angle = 2 * Math.PI * a / dsize.Height, cos = Math.Cos(angle), sin = Math.Sin(angle);
                for (int r = 0; r < dsize.Width; r++)
                {
                    double rho = maxRadius * r / dsize.Width;
                    double x = center.X + rho * cos, y = center.Y + rho * sin;
                    for (int c = 0; c < 3; c++)
                    {
                        data[(a * dsize.Width + r) * 3 + c] = (byte)(src.Sample(x, y, c) + 0.5);
                    }
                }
            }
            dst.Create(dsize.Height, dsize.Width, data);
        }

        public static void Rotate(Mat src, Mat dst, RotateFlags rotateCode)
        {
            var data = new byte[src.Data.Length];
            for (int i = 0; i < src.Cols; i++)
            {
                for (int j = 0; j < src.Rows; j++)
                {
                    Buffer.BlockCopy(src.Data, (j * src.Cols + src.Cols - 1 - i) * 3, data, (i * src.Rows + j) * 3, 3);
                }
            }
            dst.Create(src.Cols, src.Rows, data);
        }

        public static void VConcat(Mat src1, Mat src2, Mat dst)
        {
            var data = new byte[src1.Data.Length + src2.Data.Length];
            Buffer.BlockCopy(src1.Data, 0, data, 0, src1.Data.Length);
            Buffer.BlockCopy(src2.Data, 0, data, src1.Data.Length, src2.Data.Length);
            dst.Create(src1.Rows + src2.Rows, src1.Cols, data);
        }

        /// <summary>
        /// Draws the outline of rect, thickness pixels wide inside it, clipped to img.
        /// </summary>
        public static void Rectangle(Mat img, Rectangle rect, MCvScalar color, int thickness = 1)
        {
            for (int y = Math.Max(0, rect.Top); y < Math.Min(img.Rows, rect.Bottom); y++)
            {
                for (int x = Math.Max(0, rect.Left); x < Math.Min(img.Cols, rect.Right); x++)
                {
                    if (x < rect.Left + thickness || x >= rect.Right - thickness || y < rect.Top + thickness || y >= rect.Bottom - thickness)
                    {
                        int at = (y * img.Cols + x) * 3;
                        img.Data[at] = (byte)color.V0;
                        img.Data[at + 1] = (byte)color.V1;
                        img.Data[at + 2] = (byte)color.V2;
                    }
                }
            }
        }
    }
}

namespace Emgu.CV.CvEnum
{
    public enum Inter
    {
        Linear = 1
    }

    public enum WarpPolarMode
    {
        Linear = 0
    }

    public enum RotateFlags
    {
        Rotate90CounterClockwise = 2
    }
}

namespace Emgu.CV.Structure
{
    public struct MCvScalar
    {
        public double V0, V1, V2;

        public MCvScalar(double v0, double v1, double v2)
        {
            V0 = v0;
            V1 = v1;
            V2 = v2;
        }
    }
}
