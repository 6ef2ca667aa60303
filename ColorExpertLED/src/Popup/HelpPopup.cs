using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ScrollAblePanel;


namespace ColorExpertLED.Popup
{
    public class HelpPopup : CustomPopup
    {
        /// <summary>
        /// Held from construction until Load, which is when it reaches the label.
        /// </summary>
        private string Version;

        public HelpPopup(string Version)
        {
            InitializeComponent();
            this.Version = Version;
        }

        #region EVENT_HANDLER

        private void HelpPopup_Load(object sender, EventArgs e)
        {
            HelpPopUpVersionTitle.Text = "Version : " + Version;

            HelpPopupCommonTitle.Font = new Font(FontLibrary.Families["S600"], 18F, GraphicsUnit.Pixel);
            HelpPopUpVersionTitle.Font = new Font(FontLibrary.Families["S400"], 13F, GraphicsUnit.Pixel);
            HelpPopUpCapyrightTitle.Font = new Font(FontLibrary.Families["S400"], 13F, GraphicsUnit.Pixel);
            HelpPopUpOpenSourceLicenceTitle.Font = new Font(FontLibrary.Families["S300"], 14F, GraphicsUnit.Pixel);
            HelpPopUpOpenTextBox.Font = new Font(FontLibrary.Families["S300"], 13F, GraphicsUnit.Pixel);

            settingCustomScroll();
        }

        private void settingCustomScroll()
        {
            // The text box is resized first, because the panel size and the scroll ratio below are
            // both read from its new height.
            AutoSizeTextBox(HelpPopUpOpenTextBox);
            // The EditablePanel must be as large as the text box so that the panel's scroll range
            // covers all of the text.
            HelpPopUpscrollAblePanelControl.EditablePanel.Width = HelpPopUpOpenTextBox.Width;
            HelpPopUpscrollAblePanelControl.EditablePanel.Height = HelpPopUpOpenTextBox.Height;

            // The text box is never shorter than its 246 px minimum, so with the designer sizes
            // Rate is at most 1; for a 492 px box, Rate is 246 / 492 = 0.5 and ScrollBarSize is
            // round(246 * 0.5) = 123.
            double Rate = (double)HelpPopUpscrollAblePanelControl.Height / HelpPopUpOpenTextBox.Height;

            if (Rate < 1)
            {
                HelpPopUpscrollAblePanelControl.ScrollBarSize = (int)Math.Round(HelpPopUpscrollAblePanelControl.Size.Height * Rate);

            }
            else
            {
                HelpPopUpscrollAblePanelControl.ScrollBarSize = HelpPopUpscrollAblePanelControl.Size.Height - 10;
                HelpPopUpscrollAblePanelControl.Visible = false;

            }
        }

        /// <summary>
        /// Estimates the wrapped height by measuring the text on one line in the same S300 13 px
        /// font used in Load and dividing by the box width. For example, 1900 px / 626 gives 3
        /// lines after truncation; (3 + 7) * 15 px = 150, which is below 246, so the minimum height
        /// is used.
        /// </summary>
        private void AutoSizeTextBox(TextBox txt)
        {
            Size size;
            using (Font measureFont = new Font(FontLibrary.Families["S300"], 13F, GraphicsUnit.Pixel))
                size = TextRenderer.MeasureText(txt.Text, measureFont);
            // This uses HelpPopUpOpenTextBox rather than txt for the width, whichever box is
            // passed in.
            int line = size.Width / HelpPopUpOpenTextBox.Width;
            Size new_size = new Size();
            new_size.Width = HelpPopUpOpenTextBox.Width;
            new_size.Height = size.Height * (line + 7);

            if (new_size.Height < HelpPopUpOpenTextBox.MinimumSize.Height)
            {

                txt.ClientSize = new Size(new_size.Width, HelpPopUpOpenTextBox.MinimumSize.Height);
            }
            else
            {
                txt.ClientSize = new Size(new_size.Width, new_size.Height);
            }
        }

        private void helpForm_CloseButton_Click(object sender, EventArgs e)
        {
            // The button and the X picture box both use this handler.
            ClosePopup("HELP");
        }

        private void HelpPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            ClosePopup("HELP");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fonts set here are replaced in HelpPopup_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.HelpPopUpCloseButton = new ColorExpertLED.ImageTextButton();
            this.HelpPopUpVersionTitle = new System.Windows.Forms.Label();
            this.HelpPopUpOpenSourceLicenceTitle = new System.Windows.Forms.Label();
            this.HelpPopUpCapyrightTitle = new System.Windows.Forms.Label();
            this.HelpPopupCommonTitle = new System.Windows.Forms.Label();
            this.HelpPopupCommonCloseBtn = new System.Windows.Forms.PictureBox();
            this.HelpPopupLogoIcon = new System.Windows.Forms.PictureBox();
            this.HelpPopupLogo = new System.Windows.Forms.PictureBox();
            this.HelpPopUpOpenPanel = new System.Windows.Forms.Panel();
            this.HelpPopUpscrollAblePanelControl = new ScrollAblePanel.ScrollAblePanelControl();
            this.HelpPopUpOpenTextBox = new System.Windows.Forms.TextBox();
            this.HelpPopupCommonBottomDivider = new System.Windows.Forms.Label();
            this.HelpPopupCommonTitleDivider = new System.Windows.Forms.Label();
            this.HelpPopupDivider = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPopupCommonCloseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPopupLogoIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPopupLogo)).BeginInit();
            this.HelpPopUpOpenPanel.SuspendLayout();
            this.HelpPopUpscrollAblePanelControl.EditablePanel.SuspendLayout();
            this.HelpPopUpscrollAblePanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // HelpPopUpCloseButton
            // 
            this.HelpPopUpCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HelpPopUpCloseButton.ButtonText = "Close";
            this.HelpPopUpCloseButton.Location = new System.Drawing.Point(604, 574);
            this.HelpPopUpCloseButton.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopUpCloseButton.Name = "HelpPopUpCloseButton";
            this.HelpPopUpCloseButton.Size = new System.Drawing.Size(120, 28);
            this.HelpPopUpCloseButton.TabIndex = 1;
            this.HelpPopUpCloseButton.Click += new System.EventHandler(this.helpForm_CloseButton_Click);
            // 
            // HelpPopUpVersionTitle
            // 
            this.HelpPopUpVersionTitle.AutoSize = true;
            this.HelpPopUpVersionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.HelpPopUpVersionTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.HelpPopUpVersionTitle.Location = new System.Drawing.Point(133, 131);
            this.HelpPopUpVersionTitle.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopUpVersionTitle.Name = "HelpPopUpVersionTitle";
            this.HelpPopUpVersionTitle.Size = new System.Drawing.Size(64, 17);
            this.HelpPopUpVersionTitle.TabIndex = 2;
            this.HelpPopUpVersionTitle.Text = "Version :";
            // 
            // HelpPopUpOpenSourceLicenceTitle
            // 
            this.HelpPopUpOpenSourceLicenceTitle.AutoSize = true;
            this.HelpPopUpOpenSourceLicenceTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.HelpPopUpOpenSourceLicenceTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.HelpPopUpOpenSourceLicenceTitle.Location = new System.Drawing.Point(26, 210);
            this.HelpPopUpOpenSourceLicenceTitle.Name = "HelpPopUpOpenSourceLicenceTitle";
            this.HelpPopUpOpenSourceLicenceTitle.Size = new System.Drawing.Size(145, 17);
            this.HelpPopUpOpenSourceLicenceTitle.TabIndex = 6;
            this.HelpPopUpOpenSourceLicenceTitle.Text = "Open Source License";
            // 
            // HelpPopUpCapyrightTitle
            // 
            this.HelpPopUpCapyrightTitle.AutoSize = true;
            this.HelpPopUpCapyrightTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.HelpPopUpCapyrightTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.HelpPopUpCapyrightTitle.Location = new System.Drawing.Point(133, 155);
            this.HelpPopUpCapyrightTitle.Name = "HelpPopUpCapyrightTitle";
            this.HelpPopUpCapyrightTitle.Size = new System.Drawing.Size(460, 17);
            this.HelpPopUpCapyrightTitle.TabIndex = 9;
            this.HelpPopUpCapyrightTitle.Text = "Copyright © 2000-2019 Example Corp and its licensors. All Rights Reserved.";
            // 
            // HelpPopupCommonTitle
            // 
            this.HelpPopupCommonTitle.AutoSize = true;
            this.HelpPopupCommonTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.HelpPopupCommonTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(121)))), ((int)(((byte)(121)))));
            this.HelpPopupCommonTitle.Location = new System.Drawing.Point(22, 15);
            this.HelpPopupCommonTitle.Name = "HelpPopupCommonTitle";
            this.HelpPopupCommonTitle.Size = new System.Drawing.Size(57, 22);
            this.HelpPopupCommonTitle.TabIndex = 11;
            this.HelpPopupCommonTitle.Text = "About";
            // 
            // HelpPopupCommonCloseBtn
            // 
            this.HelpPopupCommonCloseBtn.Image = global::ColorExpertLED.Properties.Resources.popup_ic_cancel_nor;
            this.HelpPopupCommonCloseBtn.Location = new System.Drawing.Point(704, 15);
            this.HelpPopupCommonCloseBtn.Name = "HelpPopupCommonCloseBtn";
            this.HelpPopupCommonCloseBtn.Size = new System.Drawing.Size(30, 30);
            this.HelpPopupCommonCloseBtn.TabIndex = 12;
            this.HelpPopupCommonCloseBtn.TabStop = false;
            this.HelpPopupCommonCloseBtn.Click += new System.EventHandler(this.helpForm_CloseButton_Click);
            this.HelpPopupCommonCloseBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HelpPopupCommonCloseBtn_MouseDown);
            this.HelpPopupCommonCloseBtn.MouseLeave += new System.EventHandler(this.HelpPopupCommonCloseBtn_MouseLeave);
            this.HelpPopupCommonCloseBtn.MouseHover += new System.EventHandler(this.HelpPopupCommonCloseBtn_MouseHover);
            this.HelpPopupCommonCloseBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HelpPopupCommonCloseBtn_MouseUp);
            // 
            // HelpPopupLogoIcon
            // 
            this.HelpPopupLogoIcon.Image = global::ColorExpertLED.Properties.Resources.ic_led_app_icon_png;
            this.HelpPopupLogoIcon.Location = new System.Drawing.Point(26, 82);
            this.HelpPopupLogoIcon.Name = "HelpPopupLogoIcon";
            this.HelpPopupLogoIcon.Size = new System.Drawing.Size(90, 90);
            this.HelpPopupLogoIcon.TabIndex = 13;
            this.HelpPopupLogoIcon.TabStop = false;
            // 
            // HelpPopupLogo
            // 
            this.HelpPopupLogo.Image = global::ColorExpertLED.Properties.Resources.ic_led_logo;
            this.HelpPopupLogo.Location = new System.Drawing.Point(136, 94);
            this.HelpPopupLogo.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopupLogo.Name = "HelpPopupLogo";
            this.HelpPopupLogo.Size = new System.Drawing.Size(240, 31);
            this.HelpPopupLogo.TabIndex = 14;
            this.HelpPopupLogo.TabStop = false;
            // 
            // HelpPopUpOpenPanel
            // 
            this.HelpPopUpOpenPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.HelpPopUpOpenPanel.Controls.Add(this.HelpPopUpscrollAblePanelControl);
            this.HelpPopUpOpenPanel.Location = new System.Drawing.Point(26, 244);
            this.HelpPopUpOpenPanel.Name = "HelpPopUpOpenPanel";
            this.HelpPopUpOpenPanel.Size = new System.Drawing.Size(698, 282);
            this.HelpPopUpOpenPanel.TabIndex = 15;
            // 
            // HelpPopUpscrollAblePanelControl
            // 
            this.HelpPopUpscrollAblePanelControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            // 
            // HelpPopUpscrollAblePanelControl.EditablePanel
            // 
            this.HelpPopUpscrollAblePanelControl.EditablePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.HelpPopUpscrollAblePanelControl.EditablePanel.Controls.Add(this.HelpPopUpOpenTextBox);
            this.HelpPopUpscrollAblePanelControl.EditablePanel.Location = new System.Drawing.Point(0, 0);
            this.HelpPopUpscrollAblePanelControl.EditablePanel.Name = "EditablePanel";
            this.HelpPopUpscrollAblePanelControl.EditablePanel.Size = new System.Drawing.Size(626, 500);
            this.HelpPopUpscrollAblePanelControl.EditablePanel.TabIndex = 2;
            this.HelpPopUpscrollAblePanelControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.HelpPopUpscrollAblePanelControl.Location = new System.Drawing.Point(30, 36);
            this.HelpPopUpscrollAblePanelControl.Name = "HelpPopUpscrollAblePanelControl";
            this.HelpPopUpscrollAblePanelControl.ScrollBarSize = 15;
            this.HelpPopUpscrollAblePanelControl.Size = new System.Drawing.Size(664, 246);
            this.HelpPopUpscrollAblePanelControl.TabIndex = 0;
            // 
            // HelpPopUpOpenTextBox
            // 
            this.HelpPopUpOpenTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.HelpPopUpOpenTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HelpPopUpOpenTextBox.Font = new System.Drawing.Font("굴림", 13F);
            this.HelpPopUpOpenTextBox.Location = new System.Drawing.Point(1, 1);
            this.HelpPopUpOpenTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopUpOpenTextBox.MinimumSize = new System.Drawing.Size(626, 246);
            this.HelpPopUpOpenTextBox.Multiline = true;
            this.HelpPopUpOpenTextBox.Name = "HelpPopUpOpenTextBox";
            this.HelpPopUpOpenTextBox.ReadOnly = true;
            this.HelpPopUpOpenTextBox.Size = new System.Drawing.Size(626, 246);
            this.HelpPopUpOpenTextBox.TabIndex = 0;
            this.HelpPopUpOpenTextBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.HelpPopUpOpenTextBox_MouseWheel);
            // 
            // HelpPopupCommonBottomDivider
            // 
            this.HelpPopupCommonBottomDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.HelpPopupCommonBottomDivider.Location = new System.Drawing.Point(26, 550);
            this.HelpPopupCommonBottomDivider.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopupCommonBottomDivider.Name = "HelpPopupCommonBottomDivider";
            this.HelpPopupCommonBottomDivider.Size = new System.Drawing.Size(698, 1);
            this.HelpPopupCommonBottomDivider.TabIndex = 16;
            // 
            // HelpPopupCommonTitleDivider
            // 
            this.HelpPopupCommonTitleDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.HelpPopupCommonTitleDivider.Location = new System.Drawing.Point(26, 56);
            this.HelpPopupCommonTitleDivider.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopupCommonTitleDivider.Name = "HelpPopupCommonTitleDivider";
            this.HelpPopupCommonTitleDivider.Size = new System.Drawing.Size(698, 1);
            this.HelpPopupCommonTitleDivider.TabIndex = 17;
            // 
            // HelpPopupDivider
            // 
            this.HelpPopupDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.HelpPopupDivider.Location = new System.Drawing.Point(26, 193);
            this.HelpPopupDivider.Margin = new System.Windows.Forms.Padding(0);
            this.HelpPopupDivider.Name = "HelpPopupDivider";
            this.HelpPopupDivider.Size = new System.Drawing.Size(698, 1);
            this.HelpPopupDivider.TabIndex = 18;
            // 
            // HelpPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(750, 622);
            this.Controls.Add(this.HelpPopupDivider);
            this.Controls.Add(this.HelpPopupCommonTitleDivider);
            this.Controls.Add(this.HelpPopupCommonBottomDivider);
            this.Controls.Add(this.HelpPopupLogo);
            this.Controls.Add(this.HelpPopupLogoIcon);
            this.Controls.Add(this.HelpPopupCommonCloseBtn);
            this.Controls.Add(this.HelpPopupCommonTitle);
            this.Controls.Add(this.HelpPopUpCapyrightTitle);
            this.Controls.Add(this.HelpPopUpOpenSourceLicenceTitle);
            this.Controls.Add(this.HelpPopUpVersionTitle);
            this.Controls.Add(this.HelpPopUpCloseButton);
            this.Controls.Add(this.HelpPopUpOpenPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpPopup";
            this.ShowIcon = false;
            this.Text = " About";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HelpPopup_FormClosed);
            this.Load += new System.EventHandler(this.HelpPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.HelpPopupCommonCloseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPopupLogoIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPopupLogo)).EndInit();
            this.HelpPopUpOpenPanel.ResumeLayout(false);
            this.HelpPopUpscrollAblePanelControl.EditablePanel.ResumeLayout(false);
            this.HelpPopUpscrollAblePanelControl.EditablePanel.PerformLayout();
            this.HelpPopUpscrollAblePanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void HelpPopupCommonCloseBtn_MouseLeave(object sender, EventArgs e)
        {
            HelpPopupCommonCloseBtn.Image = global::ColorExpertLED.Properties.Resources.popup_ic_cancel_nor;

        }

        private void HelpPopupCommonCloseBtn_MouseHover(object sender, EventArgs e)
        {

            HelpPopupCommonCloseBtn.Image = global::ColorExpertLED.Properties.Resources.popup_ic_cancel_over;

        }

        private void HelpPopupCommonCloseBtn_MouseUp(object sender, MouseEventArgs e)
        {

            // On release the cursor is still over the icon, so the hover image returns.
            HelpPopupCommonCloseBtn.Image = global::ColorExpertLED.Properties.Resources.popup_ic_cancel_over;

        }
        private void HelpPopupCommonCloseBtn_MouseDown(object sender, MouseEventArgs e)
        {

            HelpPopupCommonCloseBtn.Image = global::ColorExpertLED.Properties.Resources.popup_ic_cancel_press;
        }
        private void HelpPopUpOpenTextBox_MouseWheel(object sender, MouseEventArgs e)
        {

            // Sends wheel input over the text box to the panel so that the text scrolls.
            HelpPopUpscrollAblePanelControl.fakeMouseEvent(sender, e);
        }

        #region PRIVATE_VALTABLE
        private IContainer components;
        private ImageTextButton HelpPopUpCloseButton;
        private Label HelpPopUpVersionTitle;
        private Label HelpPopUpOpenSourceLicenceTitle;
        private Label HelpPopUpCapyrightTitle;
        private Label HelpPopupCommonTitle;
        private PictureBox HelpPopupCommonCloseBtn;
        private PictureBox HelpPopupLogoIcon;
        private PictureBox HelpPopupLogo;
        private Panel HelpPopUpOpenPanel;
        private Label HelpPopupCommonBottomDivider;
        private Label HelpPopupCommonTitleDivider;
        private Label HelpPopupDivider;
        private ScrollAblePanelControl HelpPopUpscrollAblePanelControl;
        private TextBox HelpPopUpOpenTextBox;

        #endregion
    }
}
