using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// The picture sent to the LED wall: a borderless top-most window of the LED's size at the
    /// top-left of the last screen (the wall's video output). Each display draws into a bitmap
    /// shown 1:1 as the background image, so one window pixel is one LED pixel.
    /// </summary>
    public class LedPatternForm : Form
    {
        /// <summary>
        /// Block size of the last pattern; the corner blocks use it too.
        /// </summary>
        private int blockSize = 1;

        public LedPatternForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lights size x size pixel blocks on black: block rows startRow, startRow + rowInterval,
        /// ... and block columns startCol, startCol + colInterval, ... So over every start row
        /// below rowInterval and start column below colInterval each block is lit exactly once.
        /// A block cut by the window edge is lit as far as the window goes.
        /// </summary>
        public void displayPattern(int rowInterval, int colInterval, int size, COLOR color, int startRow, int startCol)
        {
            blockSize = size;
            Bitmap pattern = newBlackBitmap();
            using (Graphics g = Graphics.FromImage(pattern))
            using (Brush brush = new SolidBrush(levelColor(color)))
            {
                for (int y = startRow * size; y < pattern.Height; y += rowInterval * size)
                {
                    for (int x = startCol * size; x < pattern.Width; x += colInterval * size)
                    {
                        g.FillRectangle(brush, x, y, size, size);
                    }
                }
            }
            showPattern(pattern);
        }

        /// <summary>
        /// Lights the four corner blocks in white, so the camera can be aimed at the whole window.
        /// </summary>
        public void displayCorner()
        {
            Bitmap pattern = newBlackBitmap();
            int right = Math.Max(0, pattern.Width - blockSize);
            int bottom = Math.Max(0, pattern.Height - blockSize);
            using (Graphics g = Graphics.FromImage(pattern))
            {
                g.FillRectangle(Brushes.White, 0, 0, blockSize, blockSize);
                g.FillRectangle(Brushes.White, right, 0, blockSize, blockSize);
                g.FillRectangle(Brushes.White, 0, bottom, blockSize, blockSize);
                g.FillRectangle(Brushes.White, right, bottom, blockSize, blockSize);
            }
            showPattern(pattern);
        }

        /// <summary>
        /// Shows the image file 1:1 from the top-left on black; a missing file gives a message and
        /// leaves the window as it was.
        /// </summary>
        public void displayBitmap(string path)
        {
            if (!File.Exists(path))
            {
                MessageBox.ShowMessageBox("Image file is not found : " + path);
                return;
            }
            Bitmap pattern = newBlackBitmap();
            // The file is read through a copy, so it is not held open while shown.
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            using (Graphics g = Graphics.FromImage(pattern))
            {
                // Drawn by pixel size, so the file's resolution does not rescale it.
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            showPattern(pattern);
        }

        private Bitmap newBlackBitmap()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
            }
            return bitmap;
        }

        private static Color levelColor(COLOR color)
        {
            switch (color)
            {
                case COLOR.RED: return Color.FromArgb(255, 0, 0);
                case COLOR.GREEN: return Color.FromArgb(0, 255, 0);
                case COLOR.BLUE: return Color.FromArgb(0, 0, 255);
                default: return Color.FromArgb(255, 255, 255);
            }
        }

        private void showPattern(Bitmap pattern)
        {
            Image old = BackgroundImage;
            BackgroundImage = pattern;
            if (old != null)
                old.Dispose();

            Location = Screen.AllScreens.Last().Bounds.Location;
            Visible = true;
            TopMost = true;
            BringToFront();
            Invalidate();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LedPatternForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(320, 360);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LedPatternForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LED Pattern";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
