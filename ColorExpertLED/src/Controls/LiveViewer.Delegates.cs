/*
 * Declares two callback signatures that take a LiveViewer sender plus either an int or a Bitmap.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ColorExpertLED.Controls
{
    public delegate void LiveViewBrightnessUpdatedHandler(LiveViewer sender, int e);
    public delegate void LiveViewZoomImageUpdatedHandler(LiveViewer sender, Bitmap e);
}
