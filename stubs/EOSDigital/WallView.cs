// Part of the Canon EOS camera stand-in: what the camera's lens sees. The camera faces the LED
// wall, and the wall shows the top-most visible window of this process (the TopMost pattern
// window), one window pixel per LED pixel. Each LED pixel lands on a square of scale x scale
// camera pixels with no gap, so neighbouring lit LED pixels merge into one spot as on a real
// camera; around the wall the frame is black. When the environment variable EOS_GAIN_IMAGE names
// an image, its grey level / 255 at each LED pixel (the image stretched over the wall) multiplies
// that pixel: the panel's non-uniformity.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EOSDigital.API
{
    internal static class WallView
    {
        /// <summary>Camera pixels per LED pixel in a photo and in a live-view frame.</summary>
        internal const int PhotoScale = 4, LiveScale = 2;
        /// <summary>Black LED pixels seen around the wall on each side.</summary>
        internal const int Margin = 8;
        internal const string GainVariable = "EOS_GAIN_IMAGE";

        private static Size lastWallSize = new Size(320, 360);
        private static readonly object gainLock = new object();
        private static string gainPath;
        private static DateTime gainStamp;
        private static float[,] gain;

        /// <summary>A frame of the wall as the camera sees it, 24 bits per pixel.</summary>
        internal static Bitmap Photograph(int scale)
        {
            using (Bitmap wall = GrabWall())
            {
                Size size = wall != null ? wall.Size : lastWallSize;
                lastWallSize = size;
                int w = size.Width, h = size.Height;
                int fw = (w + 2 * Margin) * scale, fh = (h + 2 * Margin) * scale;
                int stride = fw * 3;
                byte[] frame = new byte[stride * fh];

                if (wall != null)
                {
                    byte[] src = new byte[w * h * 4];
                    BitmapData sd = wall.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < h; y++)
                        Marshal.Copy(sd.Scan0 + y * sd.Stride, src, y * w * 4, w * 4);
                    wall.UnlockBits(sd);

                    float[,] g = LoadGain();
                    for (int y = 0; y < h; y++)
                    {
                        for (int x = 0; x < w; x++)
                        {
                            int s = (y * w + x) * 4;
                            float k = g == null ? 1f : g[y * g.GetLength(0) / h, x * g.GetLength(1) / w];
                            byte b = Scale(src[s], k), gr = Scale(src[s + 1], k), r = Scale(src[s + 2], k);
                            if (b == 0 && gr == 0 && r == 0)
                                continue;
                            int x0 = (x + Margin) * scale, y0 = (y + Margin) * scale;
                            for (int dy = 0; dy < scale; dy++)
                            {
                                int d = (y0 + dy) * stride + x0 * 3;
                                for (int dx = 0; dx < scale; dx++, d += 3)
                                {
                                    frame[d] = b;
                                    frame[d + 1] = gr;
                                    frame[d + 2] = r;
                                }
                            }
                        }
                    }
                }

                Bitmap shot = new Bitmap(fw, fh, PixelFormat.Format24bppRgb);
                BitmapData fd = shot.LockBits(new Rectangle(0, 0, fw, fh), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < fh; y++)
                    Marshal.Copy(frame, y * stride, fd.Scan0 + y * fd.Stride, stride);
                shot.UnlockBits(fd);
                return shot;
            }
        }

        private static byte Scale(byte v, float k)
        {
            float r = v * k + 0.5f;
            return r >= 255f ? (byte)255 : (byte)r;
        }

        /// <summary>
        /// The client area of the last-opened visible TopMost form, drawn on that form's UI thread,
        /// or null when no such window is shown (the wall is dark).
        /// </summary>
        private static Bitmap GrabWall()
        {
            var forms = new List<Form>();
            try
            {
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
            }
            catch (InvalidOperationException)
            {
                // The collection changed while it was read; the next frame tries again.
            }

            for (int i = forms.Count - 1; i >= 0; i--)
            {
                Form f = forms[i];
                if (f == null || f.IsDisposed || !f.IsHandleCreated)
                    continue;
                Func<Bitmap> grab = () =>
                {
                    if (f.IsDisposed || !f.Visible || !f.TopMost || f.WindowState == FormWindowState.Minimized)
                        return null;
                    Size s = f.ClientSize;
                    if (s.Width <= 0 || s.Height <= 0)
                        return null;
                    var bmp = new Bitmap(s.Width, s.Height, PixelFormat.Format32bppArgb);
                    f.DrawToBitmap(bmp, new Rectangle(Point.Empty, s));
                    return bmp;
                };
                try
                {
                    Bitmap shot = f.InvokeRequired ? (Bitmap)f.Invoke(grab) : grab();
                    if (shot != null)
                        return shot;
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
            return null;
        }

        private static float[,] LoadGain()
        {
            string path = Environment.GetEnvironmentVariable(GainVariable);
            if (string.IsNullOrEmpty(path))
                return null;
            lock (gainLock)
            {
                DateTime stamp = File.GetLastWriteTimeUtc(path);
                if (path == gainPath && stamp == gainStamp)
                    return gain;
                using (var img = new Bitmap(path))
                using (var argb = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb))
                {
                    using (Graphics gr = Graphics.FromImage(argb))
                        gr.DrawImage(img, 0, 0, img.Width, img.Height);
                    var g = new float[argb.Height, argb.Width];
                    for (int y = 0; y < argb.Height; y++)
                        for (int x = 0; x < argb.Width; x++)
                        {
                            Color c = argb.GetPixel(x, y);
                            g[y, x] = (c.R + c.G + c.B) / (3f * 255f);
                        }
                    gain = g;
                    gainPath = path;
                    gainStamp = stamp;
                    return gain;
                }
            }
        }
    }
}
