namespace ColorExpertLED.Controls
{
    partial class CustomButton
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
            this.SuspendLayout();
            // 
            // CustomButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomButton";
            this.EnabledChanged += new System.EventHandler(this.CustomButton_EnabledChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomButton_MouseDown);
            this.MouseEnter += new System.EventHandler(this.CustomButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.CustomButton_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomButton_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
