/*
 * Shows a camera's live view with OpenCV region outlines, a composition grid and a drag-selected
 * zoom region. setLiveMode subscribes to the camera's frame event, and each frame invalidates the
 * lower picture box and refreshes the transparent overlay above it. The lower paint copies the
 * frame into orgBmp under the camera lock, fits it by aspect ratio into liveViewSize, outlines
 * bright regions, measures central brightness and crops the selection into zoomBmp. The overlay's
 * mouse handlers track a drag, and its paint turns that drag into zoomArea.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace ColorExpertLED.Controls
{
    public partial class LiveViewer : UserControl
    {
        /// <summary>
        /// Raised from calculateLight, through Invoke, carrying Brightness as a value from 0 to
        /// 100.
        /// </summary>
        public event LiveViewBrightnessUpdatedHandler LiveImageBrightnessUpdated;
        /// <summary>
        /// Raised from makeZoomBitmap with the newly cropped zoomBmp.
        /// </summary>
        public event LiveViewZoomImageUpdatedHandler ZoomImageUpdated;

        object liveViewLock = new object();

        DslrDevice dslr;
        /// <summary>
        /// Latest camera frame, copied under the camera lock and kept between paints so zoom
        /// cropping works on an unmarked frame.
        /// </summary>
        Bitmap orgBmp;
        Bitmap zoomBmp;
        /// <summary>
        /// Size the frame is drawn at, in control pixels. It is set during the live paint and used
        /// for the overlay grid and to scale zoomArea back to frame pixels.
        /// </summary>
        Size liveViewSize;
        bool liveViewDragging = false;
        Point startDragPoint;
        Point endDragPoint;
        /// <summary>
        /// Selection in display coordinates, written by the overlay paint while dragging; a Width
        /// of 0 means there is no selection.
        /// </summary>
        Rectangle zoomArea;
        bool liveMode = false;

        public LiveViewer()
        {
            InitializeComponent();

            // Parenting the overlay to the live box makes its transparent background show the live
            // image underneath.
            transparentPictureBox.Parent = this.liveViewPictureBox;
            liveViewPictureBox.Paint += LiveViewPictureBox_Paint;
            transparentPictureBox.Paint += TransparentPictureBox_Paint;
        }

        public bool LiveMode
        {
            get { return liveMode; }
        }

        /// <summary>
        /// Returns null when there is no selection. The bitmap is disposed and replaced by the next
        /// makeZoomBitmap call, so a caller that keeps it must copy it.
        /// </summary>
        public Bitmap ZoomImage
        {
            get
            {
                if (zoomArea.Width == 0)
                    return null;
                else
                    return zoomBmp;
            }
        }

        /// <summary>
        /// Percentage from 0 to 100 of the brightest gray value in the frame's central third,
        /// updated on each analyzed frame.
        /// </summary>
        public byte Brightness { get; set; }

        /// <summary>
        /// Stores the camera, subscribes to its frame event, starts its live mode and shows the
        /// overlay. The camera is held until unsetLiveMode.
        /// </summary>
        public void setLiveMode(DslrDevice camera)
        {
            this.dslr = camera;
            dslr.LiveImageUpdated += Camera_LiveImageUpdated;
            dslr.startLiveMode();
            transparentPictureBox.Visible = true;
            liveMode = true;
        }

        /// <summary>
        /// When this is raised off the UI thread, the repaint is marshalled there with Invoke.
        /// Refresh paints the overlay at once, so the grid and selection are redrawn over each new
        /// frame.
        /// </summary>
        private void Camera_LiveImageUpdated(object sender, EventArgs e)
        {
            if (liveViewPictureBox.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    liveViewPictureBox.Invalidate();
                    transparentPictureBox.Refresh();
                }));
            }
            else
            {
                liveViewPictureBox.Invalidate();
                transparentPictureBox.Refresh();
            }
        }

        /// <summary>
        /// Reverses setLiveMode and clears the selection by zeroing zoomArea, which makes ZoomImage
        /// return null. It dereferences the stored camera, so calling it without a prior
        /// setLiveMode throws.
        /// </summary>
        public void unsetLiveMode()
        {
            dslr.stopLiveMode();
            dslr.LiveImageUpdated -= Camera_LiveImageUpdated;
            liveMode = false;
            zoomArea.Width = 0;
            zoomArea.Height = 0;
            liveViewPictureBox.Invalidate();
            transparentPictureBox.Invalidate();
            transparentPictureBox.Visible = false;
            dslr = null;
        }

        /// <summary>
        /// Draws a rule-of-thirds grid and both diagonals over the fitted frame area in red
        /// dash-dot, then the blue selection. While dragging it rebuilds zoomArea from the two drag
        /// points, so zoomArea changes only when this paint runs.
        /// </summary>
        private void TransparentPictureBox_Paint(object sender, PaintEventArgs e)
        {
            Pen drawingPen = new Pen(Color.Red, 1.0f);
            drawingPen.DashStyle = DashStyle.DashDot;

            PointF drawPoint1 = new PointF(liveViewSize.Width / 3, 0);
            PointF drawPoint2 = new PointF(liveViewSize.Width / 3, liveViewSize.Height);

            e.Graphics.DrawLine(drawingPen, drawPoint1, drawPoint2);

            drawPoint1.X = liveViewSize.Width * 2 / 3;
            drawPoint1.Y = 0;
            drawPoint2.X = liveViewSize.Width * 2 / 3;
            drawPoint2.Y = liveViewSize.Height;
            e.Graphics.DrawLine(drawingPen, drawPoint1, drawPoint2);

            drawPoint1.X = 0;
            drawPoint1.Y = liveViewSize.Height / 3;
            drawPoint2.X = liveViewSize.Width;
            drawPoint2.Y = liveViewSize.Height / 3;
            e.Graphics.DrawLine(drawingPen, drawPoint1, drawPoint2);

            drawPoint1.X = 0;
            drawPoint1.Y = liveViewSize.Height * 2 / 3;
            drawPoint2.X = liveViewSize.Width;
            drawPoint2.Y = liveViewSize.Height * 2 / 3;
            e.Graphics.DrawLine(drawingPen, drawPoint1, drawPoint2);

            drawPoint1.X = 0;
            drawPoint1.Y = 0;
            drawPoint2.X = liveViewSize.Width;
            drawPoint2.Y = liveViewSize.Height;
            e.Graphics.DrawLine(drawingPen, drawPoint1, drawPoint2);

            drawPoint1.X = liveViewSize.Width;
            drawPoint1.Y = 0;
            drawPoint2.X = 0;
            drawPoint2.Y = liveViewSize.Height;
            e.Graphics.DrawLine(drawingPen, drawPoint1, drawPoint2);

            Pen zoomingPen = new Pen(Color.Blue, 1.0f);
            if (liveViewDragging)
            {
                zoomArea.X = startDragPoint.X;
                zoomArea.Y = startDragPoint.Y;
                zoomArea.Width = endDragPoint.X - startDragPoint.X;
                zoomArea.Height = endDragPoint.Y - startDragPoint.Y;
                // Normalizes a drag made leftward or upward. From start (100, 80) to end (40,
                // 120), Width is -60, so X becomes 40 and Width 60, while Height stays 40. A zero
                // extent becomes 1, so a click without movement still leaves a selection.
                if (zoomArea.Width < 0)
                {
                    zoomArea.X = zoomArea.X + zoomArea.Width;
                    zoomArea.Width = -zoomArea.Width;
                }
                else if (zoomArea.Width == 0)
                {
                    zoomArea.Width = 1;
                }
                if (zoomArea.Height < 0)
                {
                    zoomArea.Y = zoomArea.Y + zoomArea.Height;
                    zoomArea.Height = -zoomArea.Height;
                }
                else if (zoomArea.Height == 0)
                {
                    zoomArea.Height = 1;
                }

                e.Graphics.DrawRectangle(zoomingPen, zoomArea);
            }
            else if (zoomArea.Width > 0)
            {
                // After the drag ends, the last computed selection stays drawn until unsetLiveMode
                // clears it.
                e.Graphics.DrawRectangle(zoomingPen, zoomArea);
            }
            drawingPen.Dispose();
            zoomingPen.Dispose();
        }

        /// <summary>
        /// Does nothing without a connected camera, and clears to the back color when the camera is
        /// not in live mode.
        /// </summary>
        private void LiveViewPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (dslr == null || !dslr.Connected)
                return;

            if (!dslr.IsLiveMode)
            {
                e.Graphics.Clear(BackColor);
                return;
            }

            //image for showing
            Bitmap tempBmp;

            //live view thumnail image
            lock (dslr.LiveLock)
            {
                // Only a present frame replaces orgBmp; otherwise the previous frame is analyzed
                // again.
                if (dslr.LiveBmp != null)
                {
                    //calculate show size
                    float wdConv = (float)Width / (float)Height;
                    float lvConv = (float)dslr.LiveBmp.Width / (float)dslr.LiveBmp.Height;
                    // Fits the frame inside the control while keeping its aspect ratio. A 622 by
                    // 481 control (ratio about 1.29) showing a 960 by 640 frame (ratio 1.5) is
                    // limited by width, giving 622 by 414.
                    if (wdConv < lvConv)
                    {
                        liveViewSize.Width = Width;
                        liveViewSize.Height = (int)(Width / lvConv);
                    }
                    else
                    {
                        liveViewSize.Width = (int)(Height * lvConv);
                        liveViewSize.Height = Height;
                    }

                    //info update
                    if (null != orgBmp)
                        orgBmp.Dispose();
                    orgBmp = new Bitmap(dslr.LiveBmp);
                }
            }

            //clone image
            if (orgBmp == null)
            {
                return;
            }
            // Analysis draws on a copy, so orgBmp stays unmarked for zoom cropping.
            tempBmp = new Bitmap(orgBmp);

            Mat Input_Mat = BitmapConverter.ToMat(tempBmp);
            // These output matrices start empty and are allocated to the right size by the OpenCV
            // calls that write them.
            Mat gray_img = new Mat(0, 0, MatType.CV_8UC3);
            Mat bitImg = new Mat(0, 0, MatType.CV_8UC3);
            Mat out_img = new Mat(0, 0, MatType.CV_8UC3);
            Mat light_img = new Mat(0, 0, MatType.CV_8UC3);
            Mat labels = new Mat(0, 0, MatType.CV_8UC3);
            Mat stats = new Mat(0, 0, MatType.CV_8UC3);
            Mat centroids = new Mat(0, 0, MatType.CV_8UC3);

            Cv2.CvtColor(Input_Mat, gray_img, ColorConversionCodes.BGRA2GRAY);
            // With the Otsu flag, OpenCV picks the threshold from the gray histogram and ignores
            // the 125 passed here. Pixels above it become 255 and the rest 0.
            Cv2.Threshold(gray_img, bitImg, 125, 255, ThresholdTypes.Otsu);
            // light_img holds the gray image expanded back to three equal channels, so
            // calculateLight can read any channel as the gray value.
            Cv2.CvtColor(gray_img, out_img, ColorConversionCodes.GRAY2BGR);
            out_img.CopyTo(light_img);


            // Labels 8-connected white regions. Label 0 is the background, so the loop starts at
            // 1, and each stats row holds left, top, width, height and area in columns 0 to 4.
            int componentCount = Cv2.ConnectedComponentsWithStats(bitImg, labels, stats, centroids, PixelConnectivity.Connectivity8, MatType.CV_32S);
            Point[] xylist = new Point[componentCount - 1];

            for (int k = 1; k < componentCount; k++)
            {

                int area = stats.At<int>(k, 4);
                int x = stats.At<int>(k, 0);
                int y = stats.At<int>(k, 1);
                int w = stats.At<int>(k, 2);
                int h = stats.At<int>(k, 3);

                OpenCvSharp.Point boxTopLeft;
                OpenCvSharp.Point boxBottomRight;
                boxTopLeft.X = x;
                boxTopLeft.Y = y;
                boxBottomRight.X = x + w;
                boxBottomRight.Y = y + h;
                Scalar color = new Scalar(0, 255, 0);

                // The boxes go only on Input_Mat, the displayed image; light_img was copied
                // earlier, so the boxes never affect the brightness.
                Cv2.Rectangle(Input_Mat, boxTopLeft, boxBottomRight, color, 2, LineTypes.Link8, 0);

                int cent_x = (x + (x + w)) / 2;
                int cent_y = (y + (y + h)) / 2;
                xylist[k - 1].X = k;
                xylist[k - 1].Y = w * h;
            }
            calculateLight(orgBmp, light_img);

            //live view
            if (null != tempBmp)
                tempBmp.Dispose();

            //draw bitmap
            tempBmp = BitmapConverter.ToBitmap(Input_Mat);
            // The annotated image is already back in a bitmap, so every matrix can be released
            // before drawing.
            foreach (Mat mat in new[] { Input_Mat, gray_img, bitImg, out_img, light_img, labels, stats, centroids })
                mat.Dispose();

            // Draws at the fitted size anchored at the top-left corner rather than centered.
            e.Graphics.DrawImage(tempBmp, 0, 0, liveViewSize.Width, liveViewSize.Height);
            tempBmp.Dispose();
            // Recrops only once the drag is over and a selection exists, so the zoom image follows
            // each new frame.
            if (!liveViewDragging && zoomArea.Width != 0)
            {
                makeZoomBitmap();
            }
        }

        /// <summary>
        /// Maps the selection from display pixels back to frame pixels by dividing by the display
        /// scale. A 960-wide frame shown 622 wide has a scale of about 0.648, so X 100 and Width 60
        /// become 154 and 92.
        /// </summary>
        private void makeZoomBitmap()
        {
            if (zoomArea.IsEmpty)
                return;

            float cvWidth = 0;
            float cvHeight = 0;
            Rectangle copiedArea = zoomArea;
            Bitmap backupOrgBmp = new Bitmap(orgBmp);

            cvWidth = (float)liveViewSize.Width / (float)backupOrgBmp.Width;
            cvHeight = (float)liveViewSize.Height / (float)backupOrgBmp.Height;
            copiedArea.X = (int)(copiedArea.X / cvWidth);
            copiedArea.Y = (int)(copiedArea.Y / cvHeight);
            copiedArea.Width = (int)(copiedArea.Width / cvWidth);
            copiedArea.Height = (int)(copiedArea.Height / cvHeight);

            if (null != zoomBmp)
                zoomBmp.Dispose();

            zoomBmp = CopyROIbitmap(backupOrgBmp, copiedArea);
            backupOrgBmp.Dispose();
            ZoomImageUpdated.Invoke(this, zoomBmp);
        }

        /// <summary>
        /// Zero sizes are raised to 1 because a Bitmap cannot have a zero dimension. The source
        /// section is drawn unscaled at the origin of the new bitmap.
        /// </summary>
        private Bitmap CopyROIbitmap(Bitmap srcBitmap, Rectangle section)
        {
            if (section.Width == 0)
            {
                section.Width = 1;
            }
            if (section.Height == 0)
            {
                section.Height = 1;
            }
            Bitmap clone_bitmap = new Bitmap(section.Width, section.Height);


            Graphics g = Graphics.FromImage(clone_bitmap);
            g.DrawImage(srcBitmap, 0, 0, section, GraphicsUnit.Pixel);

            g.Dispose();

            return clone_bitmap;
        }

        /// <summary>
        /// Scans the central third with inclusive bounds, so a 960 by 640 frame covers columns 320
        /// to 640 and rows 213 to 426. The size comes from tempBmp and the pixels from light_img.
        /// The brightest value is scaled to a percentage and truncated, so 200 gives 78.
        /// </summary>
        private void calculateLight(Bitmap tempBmp, Mat light_img)
        {
            int start_x = (tempBmp.Width) / 3;
            int start_y = (tempBmp.Height) / 3;
            int width_x = (tempBmp.Width) / 3;
            int height_y = (tempBmp.Height) / 3;

            Vec3b pixel;
            byte max_value = 0;

            for (int i = start_y; i <= start_y + height_y; i++)
            {
                for (int j = start_x; j <= start_x + width_x; j++)
                {
                    pixel = light_img.Get<Vec3b>(i, j);
                    max_value = returnMaxValue(pixel.Item0, max_value);
                    max_value = returnMaxValue(pixel.Item1, max_value);
                    max_value = returnMaxValue(pixel.Item2, max_value);
                }
            }
            max_value = (byte)((((double)max_value) / 255.0) * 100.0);
            Brightness = max_value;
            // The event is raised through Invoke, so its handlers run on the UI thread.
            this.Invoke(new Action(() =>
            {
                LiveImageBrightnessUpdated.Invoke(this, Brightness);
            }));
        }

        private byte returnMaxValue(byte input, byte max_value)
        {
            if (input > max_value)
                max_value = input;
            return max_value;
        }

        /// <summary>
        /// Starts a drag with both points at the press location; the selection appears once the
        /// overlay repaints.
        /// </summary>
        private void transparentPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            startDragPoint.X = e.X;
            startDragPoint.Y = e.Y;
            endDragPoint.X = e.X;
            endDragPoint.Y = e.Y;
            liveViewDragging = true;

        }

        private void transparentPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (liveViewDragging)
            {
                endDragPoint.X = e.X;
                endDragPoint.Y = e.Y;
                // Update paints only an overlay region that is already invalid, so it does not
                // itself invalidate the overlay.
                this.transparentPictureBox.Update();
            }
        }
        /// <summary>
        /// Stores the release point and ends the drag. zoomArea keeps the value from the last
        /// overlay paint, so a release point that was never painted does not change it.
        /// </summary>
        private void transparentPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (liveViewDragging)
            {
                endDragPoint.X = e.X;
                endDragPoint.Y = e.Y;

                liveViewDragging = false;
            }
        }
    }
}
