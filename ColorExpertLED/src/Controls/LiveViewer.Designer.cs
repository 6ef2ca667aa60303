namespace ColorExpertLED.Controls
{
    partial class LiveViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.liveViewPictureBox = new System.Windows.Forms.PictureBox();
            this.transparentPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.liveViewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transparentPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // liveViewPictureBox
            // 
            this.liveViewPictureBox.Location = new System.Drawing.Point(0, 0);
            this.liveViewPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.liveViewPictureBox.Name = "liveViewPictureBox";
            this.liveViewPictureBox.Size = new System.Drawing.Size(622, 481);
            this.liveViewPictureBox.TabIndex = 0;
            this.liveViewPictureBox.TabStop = false;
            // 
            // transparentPictureBox
            // 
            this.transparentPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.transparentPictureBox.Location = new System.Drawing.Point(0, 0);
            this.transparentPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.transparentPictureBox.Name = "transparentPictureBox";
            this.transparentPictureBox.Size = new System.Drawing.Size(622, 481);
            this.transparentPictureBox.TabIndex = 1;
            this.transparentPictureBox.TabStop = false;
            this.transparentPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.transparentPictureBox_MouseDown);
            this.transparentPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transparentPictureBox_MouseMove);
            this.transparentPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.transparentPictureBox_MouseUp);
            // 
            // LiveViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.transparentPictureBox);
            this.Controls.Add(this.liveViewPictureBox);
            this.Name = "LiveViewer";
            this.Size = new System.Drawing.Size(622, 481);
            ((System.ComponentModel.ISupportInitialize)(this.liveViewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transparentPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox liveViewPictureBox;
        private System.Windows.Forms.PictureBox transparentPictureBox;
    }
}
