/*
 * Covers a page that implements INeedImportLayout with a borderless child form that fills it, with
 * the message and two buttons in a panel kept in its middle. The page hears of a layout only
 * through layoutLoadComplete, which is called after a successful import and before the prompt
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// Prompt laid over a page that has no layout yet: Import Layout reads the layout files and
    /// hands the page its layout; Close leaves the page without one.
    /// </summary>
    public class NoImportedLayoutForm : Form
    {
        private INeedImportLayout page;

        public NoImportedLayoutForm(INeedImportLayout page)
        {
            InitializeComponent();
            this.page = page;

            // Shown as a child of the page, covering it, until it is closed.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            // Dock Fill keeps the prompt covering the whole page however the page resizes.
            Dock = DockStyle.Fill;
            page.getControl().Controls.Add(this);
            BringToFront();
            Show();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // The message and buttons stay in the middle of the page whatever its size.
            centerPanel.Location = new Point(
                Math.Max(0, (ClientSize.Width - centerPanel.Width) / 2),
                Math.Max(0, (ClientSize.Height - centerPanel.Height) / 2));
        }

        /// <summary>
        /// The cast needs page.getForm() to return the MainForm; any other form makes it throw
        /// InvalidCastException. The page is told only after importLayoutFile returns true, so it
        /// reads the new layout while the prompt is still shown.
        /// </summary>
        private void importLayoutButton_Click(object sender, EventArgs e)
        {
            // A cancelled or refused import keeps the prompt open.
            if (CabinetLayoutFileManager.importLayoutFile((MainForm)page.getForm()))
            {
                page.layoutLoadComplete();
                Close();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Panel centerPanel;
        private System.Windows.Forms.Label messageLabel;
        private ImageTextButton importLayoutButton;
        private ImageTextButton closeButton;

        private void InitializeComponent()
        {
            this.centerPanel = new System.Windows.Forms.Panel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.importLayoutButton = new ColorExpertLED.ImageTextButton();
            this.closeButton = new ColorExpertLED.ImageTextButton();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.BackColor = System.Drawing.Color.White;
            this.centerPanel.Controls.Add(this.messageLabel);
            this.centerPanel.Controls.Add(this.importLayoutButton);
            this.centerPanel.Controls.Add(this.closeButton);
            this.centerPanel.Location = new System.Drawing.Point(190, 210);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Size = new System.Drawing.Size(420, 150);
            this.centerPanel.TabIndex = 0;
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new System.Drawing.Font("QuavilorOne 400", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.messageLabel.Location = new System.Drawing.Point(20, 20);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(380, 60);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "No layout is imported.\r\nImport the cabinet layout files (CSV) of the LED wall.";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // importLayoutButton
            // 
            this.importLayoutButton.ButtonText = "Import Layout";
            this.importLayoutButton.Location = new System.Drawing.Point(80, 100);
            this.importLayoutButton.Margin = new System.Windows.Forms.Padding(0);
            this.importLayoutButton.Name = "importLayoutButton";
            this.importLayoutButton.Size = new System.Drawing.Size(120, 28);
            this.importLayoutButton.TabIndex = 1;
            this.importLayoutButton.Click += new System.EventHandler(this.importLayoutButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.ButtonText = "Close";
            this.closeButton.Location = new System.Drawing.Point(220, 100);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(120, 28);
            this.closeButton.TabIndex = 2;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // NoImportedLayoutForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(800, 570);
            this.Controls.Add(this.centerPanel);
            this.Name = "NoImportedLayoutForm";
            this.ShowInTaskbar = false;
            this.Text = "NoImportedLayoutForm";
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
