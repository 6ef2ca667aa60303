namespace ColorExpertLED
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.dslrTabButton = new ColorExpertLED.Controls.CustomButton();
            this.colorimeterTabButton = new ColorExpertLED.Controls.CustomButton();
            this.helpButton = new ColorExpertLED.ImageButton();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.dslrPage = new ColorExpertLED.DslrPage();
            this.colorimeterPage = new ColorExpertLED.ColorimeterPage();
            this.headerPanel.SuspendLayout();
            this.pagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.White;
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Controls.Add(this.dslrTabButton);
            this.headerPanel.Controls.Add(this.colorimeterTabButton);
            this.headerPanel.Controls.Add(this.helpButton);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(1270, 46);
            this.headerPanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("QuavilorOne 600", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.titleLabel.Location = new System.Drawing.Point(20, 12);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "ColorExpert LED";
            // 
            // dslrTabButton
            // 
            this.dslrTabButton.ButtonText = "DSLR";
            this.dslrTabButton.Location = new System.Drawing.Point(420, 9);
            this.dslrTabButton.Name = "dslrTabButton";
            this.dslrTabButton.Size = new System.Drawing.Size(140, 28);
            this.dslrTabButton.TabIndex = 1;
            this.dslrTabButton.Click += new System.EventHandler(this.dslrTabButton_Click);
            // 
            // colorimeterTabButton
            // 
            this.colorimeterTabButton.ButtonText = "Colorimeter";
            this.colorimeterTabButton.Location = new System.Drawing.Point(570, 9);
            this.colorimeterTabButton.Name = "colorimeterTabButton";
            this.colorimeterTabButton.Size = new System.Drawing.Size(140, 28);
            this.colorimeterTabButton.TabIndex = 2;
            this.colorimeterTabButton.Click += new System.EventHandler(this.colorimeterTabButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.Location = new System.Drawing.Point(1226, 8);
            this.helpButton.Name = "helpButton";
            this.helpButton.NormalImage = global::ColorExpertLED.Properties.Resources.com_ic_help_nor;
            this.helpButton.OverImage = global::ColorExpertLED.Properties.Resources.com_ic_help_over;
            this.helpButton.SelectImage = global::ColorExpertLED.Properties.Resources.com_ic_help_sel;
            this.helpButton.Size = new System.Drawing.Size(30, 30);
            this.helpButton.TabIndex = 3;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // pagePanel
            // 
            this.pagePanel.Controls.Add(this.dslrPage);
            this.pagePanel.Controls.Add(this.colorimeterPage);
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.TabIndex = 1;
            // 
            // dslrPage
            // 
            this.dslrPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dslrPage.Name = "dslrPage";
            this.dslrPage.TabIndex = 0;
            // 
            // colorimeterPage
            // 
            this.colorimeterPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorimeterPage.Name = "colorimeterPage";
            this.colorimeterPage.TabIndex = 1;
            this.colorimeterPage.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(1270, 780);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.headerPanel);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ColorExpert LED";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.pagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label titleLabel;
        private ColorExpertLED.Controls.CustomButton dslrTabButton;
        private ColorExpertLED.Controls.CustomButton colorimeterTabButton;
        private ColorExpertLED.ImageButton helpButton;
        private System.Windows.Forms.Panel pagePanel;
        internal ColorExpertLED.DslrPage dslrPage;
        internal ColorExpertLED.ColorimeterPage colorimeterPage;
    }
}
