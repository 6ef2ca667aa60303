// Stand-in for OpenCvSharp4.Extensions (OpenCvSharp.Extensions.BitmapConverter), which is not
// served by the package registry here. Only the two calls the program makes: ToMat(Bitmap) and
// ToBitmap(Mat), as real pixel copies for 8-bit images with 1, 3 or 4 channels.
//   Format8bppIndexed (grey palette) <-> CV_8UC1
//   Format24bppRgb                   <-> CV_8UC3 (GDI+ keeps B, G, R in memory, as OpenCV does)
//   Format32bppArgb / Rgb / PArgb     -> CV_8UC4, and CV_8UC4 -> Format32bppArgb
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Mat ToMat(this Bitmap src)
        {
            if (src == null)
                throw new ArgumentNullException(nameof(src));

            MatType type;
            switch (src.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed: type = MatType.CV_8UC1; break;
                case PixelFormat.Format24bppRgb: type = MatType.CV_8UC3; break;
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb: type = MatType.CV_8UC4; break;
                // Format1bppIndexed also lands here and throws in this stub, while OpenCvSharp
                // converts it to CV_8UC1.
                default:
                    throw new NotSupportedException("Unsupported pixel format " + src.PixelFormat);
            }

            int w = src.Width, h = src.Height;
            Mat dst = new Mat(h, w, type);
            int rowBytes = w * type.Channels;
            BitmapData bd = src.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, src.PixelFormat);
            try
            {
                CopyRows(bd.Scan0, bd.Stride, dst.Data, dst.Step(), rowBytes, h);
            }
            finally
            {
                src.UnlockBits(bd);
            }
            return dst;
        }

        public static Bitmap ToBitmap(this Mat src)
        {
            if (src == null)
                throw new ArgumentNullException(nameof(src));
            if (src.Empty())
                throw new ArgumentException("The Mat is empty.", nameof(src));
            if (src.Depth() != MatType.CV_8U || src.Dims > 2)
                throw new NotSupportedException("Only 8-bit two-dimensional images are supported, not " + src.Type());

            PixelFormat format;
            switch (src.Channels())
            {
                case 1: format = PixelFormat.Format8bppIndexed; break;
                case 3: format = PixelFormat.Format24bppRgb; break;
                case 4: format = PixelFormat.Format32bppArgb; break;
                default:
                    throw new NotSupportedException("Unsupported channel count " + src.Channels());
            }

            int w = src.Cols, h = src.Rows;
            Bitmap dst = new Bitmap(w, h, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = dst.Palette;
                for (int i = 0; i < 256; i++)
                    palette.Entries[i] = Color.FromArgb(255, i, i, i);
                dst.Palette = palette;
            }

            BitmapData bd = dst.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, format);
            try
            {
                CopyRows(src.Data, src.Step(), bd.Scan0, bd.Stride, w * src.Channels(), h);
            }
            finally
            {
                dst.UnlockBits(bd);
            }
            return dst;
        }

        private static unsafe void CopyRows(IntPtr from, long fromStride, IntPtr to, long toStride, int rowBytes, int rows)
        {
            byte* s = (byte*)from;
            byte* d = (byte*)to;
            for (int y = 0; y < rows; y++)
                Buffer.MemoryCopy(s + y * fromStride, d + y * toStride, rowBytes, rowBytes);
        }
    }
}
