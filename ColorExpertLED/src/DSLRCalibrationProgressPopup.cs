using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using OpenCvSharp;

namespace ColorExpertLED
{
    /// <summary>
    /// One DSLR pass: optional aging wait, a photo of the pattern for each start row and column
    /// of the pixel interval, the spot brightness of each pixel block, then compensation.txt,
    /// compensation_img.bmp and the per-cabinet upload files in the pass folder.
    /// </summary>
    public class DSLRCalibrationProgressPopup : CustomPopup
    {
        private DslrPage page;
        private DslrPage.CalibrationOption option;
        public BackgroundWorker backgroundWorker;
        /// <summary>
        /// DslrPage sets this from the camera's thread when the camera disconnects; the pass stops
        /// at its next check.
        /// </summary>
        public volatile bool cameraDisconnect = false;

        private string passDir;
        // The pattern lights blocks of size x size LED pixels; the correction passes leave the
        // option's size and level at 0, which count as 1 pixel and full level.
        private int blockSize;
        private int blocksX, blocksY;

        public DSLRCalibrationProgressPopup(DslrPage page, DslrPage.CalibrationOption option)
        {
            InitializeComponent();
            this.page = page;
            this.option = option;
            bool firstPass = option.calibrationType == CalibrationType.FIRST_CALIBRATION
                || option.calibrationType == CalibrationType.FIRST_CORRECTION;
            passDir = Path.Combine(option.baseDir, firstPass ? "before_aging" : "after_aging");
            blockSize = Math.Max(1, option.pixcelSize);
            blocksX = (option.ledSize.Width + blockSize - 1) / blockSize;
            blocksY = (option.ledSize.Height + blockSize - 1) / blockSize;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            progressBar.Step = 1;
            // One step per second of aging, per photo taken, per photo measured, and one for the
            // files.
            int photoCount = option.pixelInterval.X * option.pixelInterval.Y;
            progressBar.Maximum = option.agingTime * 60 + photoCount * 2 + 1;

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Stop and a disconnected camera both unwind the pass through CancelReqestException.
        /// </summary>
        public void CheckCancelRequest()
        {
            if (backgroundWorker.CancellationPending || cameraDisconnect)
            {
                throw new CancelReqestException();
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception out of DoWork (unreadable photo, missing layout) is shown and the pass
            // ends as stopped.
            if (e.Error != null)
            {
                Logger.WriteLine("DSLR pass failed : {0}", e.Error);
                MessageBox.ShowMessageBox(e.Error.Message);
                ClosePopup("STOP");
                return;
            }
            ClosePopup(e.Cancelled ? "STOP" : "COMPLETE");
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage > 0)
            {
                progressBar.PerformStep();
            }
            percentLabel.Text = ((int)(((double)progressBar.Value / (double)progressBar.Maximum) * 100)).ToString() + " %";
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Aging: the wall shows what it shows now; Stop is checked every 100 ms.
                for (int second = 0; second < option.agingTime * 60; second++)
                {
                    for (int tick = 0; tick < 10; tick++)
                    {
                        CheckCancelRequest();
                        Thread.Sleep(100);
                    }
                    backgroundWorker.ReportProgress(1);
                }

                Directory.CreateDirectory(passDir);
                Logger.WriteLine("[DSLR pass {0} in {1}]", option.calibrationType, passDir);
                Dictionary<System.Drawing.Point, string> photos = new Dictionary<System.Drawing.Point, string>();
                for (int row = 0; row < option.pixelInterval.Y; row++)
                {
                    for (int col = 0; col < option.pixelInterval.X; col++)
                    {
                        CheckCancelRequest();
                        page.Invoke(new Action(() => page.ShowPatternDisplayForm(row, col)));
                        if (page.Camera == null || !page.Camera.TakePhotoSync())
                        {
                            e.Cancel = true;
                            return;
                        }
                        photos.Add(new System.Drawing.Point(col, row), MovePhoto(row, col));
                        backgroundWorker.ReportProgress(1);
                    }
                }
                page.Invoke(new Action(() => page.patternForm.Hide()));

                double[,] brightness = new double[blocksY, blocksX];
                foreach (KeyValuePair<System.Drawing.Point, string> photo in photos)
                {
                    CheckCancelRequest();
                    if (!MeasurePhoto(photo.Value, photo.Key.Y, photo.Key.X, brightness))
                    {
                        e.Cancel = true;
                        return;
                    }
                    backgroundWorker.ReportProgress(1);
                }

                string compensationPath = WriteCompensation(brightness);
                if (!CalDataArrage.GenUploadFile(compensationPath, page.SelectedSBox, passDir))
                {
                    MessageBox.ShowMessageBox("The layout has no group for the LED size " + option.ledSize.Width + "x" + option.ledSize.Height + ".");
                    e.Cancel = true;
                    return;
                }
                backgroundWorker.ReportProgress(1);
            }
            catch (CancelReqestException)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The camera downloads into DSLR_PATH; its newest file is this shot, moved into the pass
        /// folder as R{row}_C{col}.
        /// </summary>
        private string MovePhoto(int row, int col)
        {
            FileInfo newest = new DirectoryInfo(Properties.Settings.Default.DSLR_PATH).GetFiles()
                .OrderByDescending(f => f.LastWriteTimeUtc).First();
            string dest = Path.Combine(passDir, string.Format("R{0}_C{1}{2}", row, col, newest.Extension));
            if (File.Exists(dest))
                File.Delete(dest);
            File.Move(newest.FullName, dest);
            return dest;
        }

        private static int LitCount(int blocks, int start, int interval)
        {
            return start >= blocks ? 0 : (blocks - start + interval - 1) / interval;
        }

        /// <summary>
        /// Finds the spots of one photo and stores each one's mean brightness at its block. The
        /// spots are sorted into rows by y, then each row by x, so spot (r, c) is block
        /// (startRow + r * interval.Y, startCol + c * interval.X). Returns false, after a message,
        /// when the spot count is not the lit block count.
        /// </summary>
        private bool MeasurePhoto(string path, int startRow, int startCol, double[,] brightness)
        {
            using (Mat photo = Cv2.ImRead(path, ImreadModes.Color))
            using (Mat gray = new Mat())
            using (Mat bin = new Mat())
            using (Mat labels = new Mat())
            using (Mat stats = new Mat())
            using (Mat centroids = new Mat())
            {
                if (photo.Empty())
                    throw new IOException("Cannot read the photo " + path);
                Cv2.CvtColor(photo, gray, ColorConversionCodes.BGR2GRAY);
                Cv2.Threshold(gray, bin, 0, 255, ThresholdTypes.Binary | ThresholdTypes.Otsu);
                // Label 0 is the background.
                int spotCount = Cv2.ConnectedComponentsWithStats(bin, labels, stats, centroids, PixelConnectivity.Connectivity8, MatType.CV_32S) - 1;
                int rows = LitCount(blocksY, startRow, option.pixelInterval.Y);
                int cols = LitCount(blocksX, startCol, option.pixelInterval.X);
                Logger.WriteLine("{0} : {1} spots, {2} lit blocks", Path.GetFileName(path), spotCount, rows * cols);
                if (spotCount != rows * cols)
                {
                    MessageBox.ShowMessageBox(string.Format(
                        "{0} spots found in {1}, {2} expected. The spots cannot be told apart: increase the pixel interval.",
                        spotCount, Path.GetFileName(path), rows * cols));
                    return false;
                }

                // The calibrated colour's channel (BGR order), the grey image for white.
                using (Mat channel = option.calibrationMode == COLOR.WHITE ? gray.Clone() : photo.ExtractChannel(2 - (int)option.calibrationMode))
                {
                    int[] label;
                    byte[] value;
                    labels.GetArray(out label);
                    channel.GetArray(out value);
                    double[] sum = new double[spotCount + 1];
                    for (int i = 0; i < label.Length; i++)
                        sum[label[i]] += value[i];

                    List<int> byY = Enumerable.Range(1, spotCount).OrderBy(k => centroids.At<double>(k, 1)).ToList();
                    for (int r = 0; r < rows; r++)
                    {
                        List<int> rowSpots = byY.Skip(r * cols).Take(cols).OrderBy(k => centroids.At<double>(k, 0)).ToList();
                        for (int c = 0; c < cols; c++)
                        {
                            int k = rowSpots[c];
                            brightness[startRow + r * option.pixelInterval.Y, startCol + c * option.pixelInterval.X] = sum[k] / stats.At<int>(k, 4);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// c = lowest brightness / block brightness for each LED pixel. compensation.txt holds a
        /// header "compensation X Y" and one "r g b" line per pixel, x fastest, with c in the
        /// channels the colour covers and 1 in the others; compensation_img.bmp is the colour
        /// level times c. Returns the path of compensation.txt.
        /// </summary>
        private string WriteCompensation(double[,] brightness)
        {
            double lowest = brightness.Cast<double>().Min();
            bool[] covers = new bool[3];
            for (int ch = 0; ch < 3; ch++)
                covers[ch] = option.calibrationMode == COLOR.WHITE || (int)option.calibrationMode == ch;
            int level = option.colorLevel > 0 ? option.colorLevel : 255;
            int width = option.ledSize.Width;
            int height = option.ledSize.Height;

            string compensationPath = Path.Combine(passDir, "compensation.txt");
            using (StreamWriter sw = new StreamWriter(compensationPath))
            using (Mat img = new Mat(height, width, MatType.CV_8UC3, Scalar.All(0)))
            {
                sw.WriteLine("compensation {0} {1}", width, height);
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // float.Parse in GenUploadFile reads this back in the same culture.
                        float c = (float)(lowest / brightness[y / blockSize, x / blockSize]);
                        sw.WriteLine("{0} {1} {2}", covers[0] ? c : 1f, covers[1] ? c : 1f, covers[2] ? c : 1f);
                        byte v = (byte)Math.Round(level * c);
                        img.Set(y, x, new Vec3b(covers[2] ? v : (byte)0, covers[1] ? v : (byte)0, covers[0] ? v : (byte)0));
                    }
                }
                Cv2.ImWrite(Path.Combine(passDir, "compensation_img.bmp"), img);
            }
            return compensationPath;
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            backgroundWorker.CancelAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar;
        private ImageTextButton stopButton;
        private System.Windows.Forms.Label percentLabel;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.stopButton = new ImageTextButton();
            this.percentLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("QuavilorOne 400", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(26, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Progress calibration...";
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(75, 228, 140);
            this.progressBar.Location = new System.Drawing.Point(26, 70);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(332, 2);
            this.progressBar.TabIndex = 1;
            // 
            // stopButton
            // 
            this.stopButton.ButtonText = "Stop";
            this.stopButton.Location = new System.Drawing.Point(290, 110);
            this.stopButton.Margin = new System.Windows.Forms.Padding(0);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(120, 28);
            this.stopButton.TabIndex = 2;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // percentLabel
            // 
            this.percentLabel.AutoSize = true;
            this.percentLabel.Font = new System.Drawing.Font("QuavilorOne 400", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.percentLabel.Location = new System.Drawing.Point(384, 64);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(26, 17);
            this.percentLabel.TabIndex = 3;
            this.percentLabel.Text = "0%";
            // 
            // DSLRCalibrationProgressPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 160);
            this.Controls.Add(this.percentLabel);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DSLRCalibrationProgressPopup";
            this.Text = "DSLRCalibrationProgress";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
