/*
 * Lays a borderless child form over the DSLR page while no camera is connected and keeps its
 * message panel centered as the page resizes. Connect creates the page's CanonAPI on first use,
 * lists the cameras, wraps the first in a DslrDevice and assigns it to page.Camera before trying
 * to connect. A failed search, an empty list or a failed connect leaves the cover in place for
 * another press.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EOSDigital.API;

namespace ColorExpertLED
{
    /// <summary>
    /// Covers the DSLR page while no camera is connected. Connect looks for a camera through the
    /// page's CanonAPI, connects the first one and hands it to the page; only a connection removes
    /// the cover.
    /// </summary>
    public class NoConnectedCameraForm : Form
    {
        private DslrPage page;
        private Panel centerPanel;
        private Label messageLabel;
        private ImageTextButton connectButton;

        /// <summary>
        /// The constructor shows the form at once over the whole page, its bottom bar included.
        /// </summary>
        public NoConnectedCameraForm(DslrPage page)
        {
            InitializeComponent();
            this.page = page;

            // TopLevel has to be false before the form is added to the page's Controls, because
            // WinForms throws when a top-level form is added as a child.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            // Bounds copies the page's client area once, at creation; the four-side anchor then
            // keeps the cover stretched with the page.
            Bounds = page.getControl().ClientRectangle;
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            page.getControl().Controls.Add(this);
            BringToFront();
            Show();
        }

        private void NoConnectedCameraForm_Load(object sender, EventArgs e)
        {
            // The program's own fonts when they are loaded; the designer fonts otherwise.
            if (FontLibrary.Families != null)
                messageLabel.Font = new Font(FontLibrary.Families["S400"], 14F, GraphicsUnit.Pixel);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // After the base layout the panel is centered: with the designer's 800x570 client and
            // 420x150 panel it goes to (190, 210), and Math.Max holds it at 0 when the page is
            // smaller, so its top-left corner stays visible.
            base.OnLayout(levent);
            // The message and buttons stay in the middle of the page whatever its size.
            centerPanel.Location = new Point(
                Math.Max(0, (ClientSize.Width - centerPanel.Width) / 2),
                Math.Max(0, (ClientSize.Height - centerPanel.Height) / 2));
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            List<Camera> cameras;
            try
            {
                // The CanonAPI lives on the page and is created only on the first press, so later
                // presses reuse it.
                if (page.canonAPI == null)
                    page.canonAPI = new CanonAPI();
                cameras = page.canonAPI.GetCameraList();
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessageBox("Camera search failed : " + ex.Message);
                return;
            }

            // Both a null list and an empty one count as no camera found.
            if (cameras == null || cameras.Count == 0)
            {
                MessageBox.ShowMessageBox("No camera is found. Check the USB cable and that the camera is switched on.");
                return;
            }

            // Only the first camera listed is used, and page.Camera is set before connect, so
            // after a failed connect the page still holds this device.
            DslrDevice device = new DslrDevice(cameras[0]);
            page.Camera = device;
            // connect shows its own message when it fails, and the cover stays for another try.
            if (!device.connect())
                return;
            // The device reaches setDslrDevice and the cover closes only after connect returns
            // true.
            page.setDslrDevice(device);
            Close();
        }

        private void InitializeComponent()
        {
            this.centerPanel = new System.Windows.Forms.Panel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.connectButton = new ColorExpertLED.ImageTextButton();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.BackColor = System.Drawing.Color.White;
            this.centerPanel.Controls.Add(this.messageLabel);
            this.centerPanel.Controls.Add(this.connectButton);
            this.centerPanel.Location = new System.Drawing.Point(190, 210);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Size = new System.Drawing.Size(420, 150);
            this.centerPanel.TabIndex = 0;
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.messageLabel.Location = new System.Drawing.Point(20, 20);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(380, 60);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "No camera is connected.\r\nConnect the camera with its USB cable, switch it on and press Connect.";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // connectButton
            // 
            this.connectButton.ButtonText = "Connect";
            this.connectButton.Location = new System.Drawing.Point(150, 100);
            this.connectButton.Margin = new System.Windows.Forms.Padding(0);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(120, 28);
            this.connectButton.TabIndex = 1;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // NoConnectedCameraForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(800, 570);
            this.Controls.Add(this.centerPanel);
            this.Name = "NoConnectedCameraForm";
            this.ShowInTaskbar = false;
            this.Text = "NoConnectedCameraForm";
            this.Load += new System.EventHandler(this.NoConnectedCameraForm_Load);
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
