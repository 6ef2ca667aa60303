/*
 * Wraps a borderless TextBox inside a UserControl that draws its own one-pixel outline. Text,
 * TextAlign and TextChanged pass straight through to the inner box, so reading or setting this
 * control's text works on the inner box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// A text box with a one-pixel outline. OnlyDigit keeps out every key but digits and
    /// editing keys; AvailableValue draws the outline in the highlight colour.
    /// </summary>
    public class CustomTextBox : UserControl
    {
        private TextBox textBox;
        private bool availableValue = false;

        public CustomTextBox()
        {
            textBox = new TextBox();
            textBox.BorderStyle = BorderStyle.None;
            textBox.Font = new Font("QuavilorOne 300", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            // The 6-pixel inset matches OnLayout, which trims 12 pixels of width, 6 on each side.
            textBox.Location = new Point(6, 6);
            textBox.KeyPress += TextBox_KeyPress;
            // Re-raises the inner box's TextChanged as this control's own, since the text lives in
            // the inner box.
            textBox.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(textBox);
            BackColor = Color.White;
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return textBox.TextAlign; }
            set { textBox.TextAlign = value; }
        }

        public bool OnlyDigit { get; set; }

        public bool AvailableValue
        {
            get { return availableValue; }
            set
            {
                availableValue = value;
                // Invalidate repaints so the outline colour changes at once.
                Invalidate();
            }
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // IsControl lets Backspace and Ctrl shortcuts through, while '.', '-' and spaces are
            // refused, so typing into an OnlyDigit box gives unsigned whole numbers.
            if (OnlyDigit && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            textBox.Width = Width - 12;
            // Centres the inner box vertically: a 30-pixel control around a 20-pixel box gives Top
            // 5.
            textBox.Top = (Height - textBox.Height) / 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color outline = availableValue ? Color.FromArgb(75, 228, 140) : Color.FromArgb(198, 204, 213);
            using (Pen pen = new Pen(outline))
            {
                // Width − 1 and Height − 1 keep the outline inside the control, since a one-pixel
                // DrawRectangle covers one pixel more than its size.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
