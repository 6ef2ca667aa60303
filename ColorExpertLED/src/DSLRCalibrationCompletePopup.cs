/*
 * Shows the compensation images from the before_aging and after_aging subfolders of the given
 * folder side by side, each in a black box scaled to the LED wall's aspect ratio, and closes with
 * the result "CLOSE". A missing image leaves its box empty, and the form disposes both loaded
 * images when it is disposed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// Shows the compensation images of the 1st pass (before_aging) and the 2nd pass (after_aging)
    /// under one folder side by side.
    /// </summary>
    public class DSLRCalibrationCompletePopup : CustomPopup
    {
        public DSLRCalibrationCompletePopup(string path, Size ledSize)
        {
            InitializeComponent();
            // Each box keeps the LED wall's aspect ratio within 320x320.
            float scale = Math.Min(320f / ledSize.Width, 320f / ledSize.Height);
            // Example: a 640x360 wall gives scale min(0.5, 0.889) = 0.5, so each box is 320x180;
            // Math.Max keeps at least one pixel for a very thin wall.
            Size boxSize = new Size(Math.Max(1, (int)(ledSize.Width * scale)), Math.Max(1, (int)(ledSize.Height * scale)));
            beforePictureBox.Size = boxSize;
            afterPictureBox.Size = boxSize;
            // The boxes may now be shorter than the designer's 320, so the close button moves up
            // under them and the form height shrinks to match.
            closeButton.Top = beforePictureBox.Bottom + 16;
            ClientSize = new Size(ClientSize.Width, closeButton.Bottom + 18);
            beforePictureBox.Image = LoadImage(Path.Combine(path, "before_aging", "compensation_img.bmp"));
            afterPictureBox.Image = LoadImage(Path.Combine(path, "after_aging", "compensation_img.bmp"));
        }

        /// <summary>
        /// A copy, so the file stays free for the next pass; null when the file is missing.
        /// </summary>
        private static Image LoadImage(string file)
        {
            if (!File.Exists(file))
                return null;
            using (Bitmap bmp = new Bitmap(file))
                return new Bitmap(bmp);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            ClosePopup("CLOSE");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These images come from LoadImage and belong to this form, so they are released
                // here before the base disposal.
                if (beforePictureBox.Image != null)
                    beforePictureBox.Image.Dispose();
                if (afterPictureBox.Image != null)
                    afterPictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label beforeLabel;
        private System.Windows.Forms.Label afterLabel;
        private System.Windows.Forms.PictureBox beforePictureBox;
        private System.Windows.Forms.PictureBox afterPictureBox;
        private ImageTextButton closeButton;

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.beforeLabel = new System.Windows.Forms.Label();
            this.afterLabel = new System.Windows.Forms.Label();
            this.beforePictureBox = new System.Windows.Forms.PictureBox();
            this.afterPictureBox = new System.Windows.Forms.PictureBox();
            this.closeButton = new ImageTextButton();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("QuavilorOne 400", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.titleLabel.Location = new System.Drawing.Point(26, 20);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Calibration result";
            // 
            // beforeLabel
            // 
            this.beforeLabel.AutoSize = true;
            this.beforeLabel.Font = new System.Drawing.Font("QuavilorOne 400", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.beforeLabel.Location = new System.Drawing.Point(26, 56);
            this.beforeLabel.Name = "beforeLabel";
            this.beforeLabel.TabIndex = 1;
            this.beforeLabel.Text = "Before aging";
            // 
            // afterLabel
            // 
            this.afterLabel.AutoSize = true;
            this.afterLabel.Font = new System.Drawing.Font("QuavilorOne 400", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.afterLabel.Location = new System.Drawing.Point(366, 56);
            this.afterLabel.Name = "afterLabel";
            this.afterLabel.TabIndex = 2;
            this.afterLabel.Text = "After aging";
            // 
            // beforePictureBox
            // 
            this.beforePictureBox.BackColor = System.Drawing.Color.Black;
            this.beforePictureBox.Location = new System.Drawing.Point(26, 80);
            this.beforePictureBox.Name = "beforePictureBox";
            this.beforePictureBox.Size = new System.Drawing.Size(320, 320);
            this.beforePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.beforePictureBox.TabIndex = 3;
            this.beforePictureBox.TabStop = false;
            // 
            // afterPictureBox
            // 
            this.afterPictureBox.BackColor = System.Drawing.Color.Black;
            this.afterPictureBox.Location = new System.Drawing.Point(366, 80);
            this.afterPictureBox.Name = "afterPictureBox";
            this.afterPictureBox.Size = new System.Drawing.Size(320, 320);
            this.afterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.afterPictureBox.TabIndex = 4;
            this.afterPictureBox.TabStop = false;
            // 
            // closeButton
            // 
            this.closeButton.ButtonText = "Close";
            this.closeButton.Location = new System.Drawing.Point(566, 416);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(120, 28);
            this.closeButton.TabIndex = 5;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // DSLRCalibrationCompletePopup
            // 
            this.ClientSize = new System.Drawing.Size(712, 462);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.afterPictureBox);
            this.Controls.Add(this.beforePictureBox);
            this.Controls.Add(this.afterLabel);
            this.Controls.Add(this.beforeLabel);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DSLRCalibrationCompletePopup";
            this.Text = "DSLRCalibrationComplete";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
