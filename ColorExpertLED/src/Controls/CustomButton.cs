/*
 * Draws a flat button whose fill and text colors follow a hover, pushed or normal state set by
 * mouse events, with a separate dimmed palette while disabled. The mouse handlers only update
 * ButtonState and invalidate. OnPaint then picks brushes from ButtonState and Enabled, fills and
 * outlines the client area, and centers Text in it. Colors and TextSize are plain properties read
 * at every paint, so a change shows on the next repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorExpertLED.Controls
{
    public partial class CustomButton : UserControl
    {
        /// <summary>
        /// Set by the mouse handlers and read by OnPaint, which ignores it while the control is
        /// disabled and uses the dim colors instead.
        /// </summary>
        private enum ButtonStateValue
        {
            NORMAL,
            PUSHED,
            HOVER
        }

        /// <summary>
        /// Every color gets a default here. DimColor starts equal to NormalColor, so a disabled
        /// button keeps the normal fill and differs only by DimTextColor.
        /// </summary>
        public CustomButton()
        {
            InitializeComponent();

            Text = "Button";

            NormalColor = Color.FromArgb(247, 247, 249);
            DimColor = NormalColor;
            NormalTextColor = Color.FromArgb(69, 69, 69);
            DimTextColor = Color.FromArgb(194, 194, 194);
            OutLineColor = Color.FromArgb(198, 204, 213);
            HoverColor = Color.FromArgb(255, 255, 255);
            SelectColor = Color.FromArgb(231, 233, 234);

            ButtonState = ButtonStateValue.NORMAL;

            // TextSize is in pixels, because OnPaint builds its font with GraphicsUnit.Pixel.
            TextSize = 13;
        }

        private ButtonStateValue ButtonState { get; set; }
        
        /// <summary>
        /// Alias that reads and writes the Text property declared in this class, which is the
        /// string OnPaint draws.
        /// </summary>
        [System.ComponentModel.Category("ButtonText"), System.ComponentModel.Description("Button Text is Text ")]
        public string ButtonText {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Declared here with its own storage, so inside this class Text refers to this
        /// auto-property rather than the base control's text.
        /// </summary>
        [System.ComponentModel.Category("Text"), System.ComponentModel.Description("버튼 텍스트")]
        public string Text { get; set; }

        [System.ComponentModel.Category("TextSize"), System.ComponentModel.Description("텍스트 Size Pixcel")]
        public float TextSize { get; set; }


        [System.ComponentModel.Category("NormalColor"), System.ComponentModel.Description("Normal Button Color")]
        public Color NormalColor { get; set; }

        [System.ComponentModel.Category("DimColor"), System.ComponentModel.Description("Dim Button Color")]
        public Color DimColor { get; set; }

        [System.ComponentModel.Category("SelectedColor"), System.ComponentModel.Description("Selected Button Color")]
        public Color SelectColor { get; set; }

        [System.ComponentModel.Category("HoverColor"), System.ComponentModel.Description("Hover Button Color")]
        public Color HoverColor { get; set; }

        [System.ComponentModel.Category("NormalTextColor"), System.ComponentModel.Description("Normal Text Color")]
        public Color NormalTextColor { get; set; }

        [System.ComponentModel.Category("DimTextColor"), System.ComponentModel.Description("Dimed Text Color")]
        public Color DimTextColor { get; set; }

        [System.ComponentModel.Category("OutLineColor"), System.ComponentModel.Description("Out Line Color")]
        public Color OutLineColor { get; set; }
        
        /// <summary>
        /// The brushes are chosen after base painting. When enabled, HOVER uses HoverColor, PUSHED
        /// uses SelectColor and any other state uses NormalColor, all with NormalTextColor. When
        /// disabled, DimColor and DimTextColor are used. Every GDI object created here is disposed
        /// at the end.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Brush b, textBrush;
            Pen outLinePen = new Pen(OutLineColor, 2);

            if (Enabled)
            {
                switch (ButtonState)
                {
                    case ButtonStateValue.HOVER:
                        b = new SolidBrush(HoverColor);
                        textBrush = new SolidBrush(NormalTextColor);
                        break;
                    case ButtonStateValue.PUSHED:
                        b = new SolidBrush(SelectColor);
                        textBrush = new SolidBrush(NormalTextColor);
                        break;
                    default:
                        b = new SolidBrush(NormalColor);
                        textBrush = new SolidBrush(NormalTextColor);
                        break;
                }
            }
            else
            {
                b = new SolidBrush(DimColor);
                textBrush = new SolidBrush(DimTextColor);
            }

            e.Graphics.FillRectangle(b, ClientRectangle);
            e.Graphics.DrawRectangle(outLinePen, ClientRectangle);

            Font f;
            // Uses the family stored under the key "S300" when FontLibrary reports it is
            // initialized; otherwise it asks GDI+ for the family by name.
            if (FontLibrary.IsInit)
            {
                f = new Font(FontLibrary.Families["S300"], TextSize, GraphicsUnit.Pixel);
            }
            else
            {
                f = new Font("QuavilorOne 300", TextSize, FontStyle.Regular, GraphicsUnit.Pixel);
            }
           
            
            // NoClip with centered alignment on both axes keeps the text centered in the client
            // rectangle and lets glyphs run past its edges instead of being cut.
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            e.Graphics.DrawString(Text, f, textBrush, ClientRectangle, sf);

            outLinePen.Dispose();
            b.Dispose();
            textBrush.Dispose();
            f.Dispose();
            sf.Dispose();
        }

        private void CustomButton_MouseEnter(object sender, EventArgs e)
        {
            ButtonState = ButtonStateValue.HOVER;
            Invalidate();
        }

        private void CustomButton_MouseLeave(object sender, EventArgs e)
        {
            ButtonState = ButtonStateValue.NORMAL;
            Invalidate();
        }

        private void CustomButton_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonState = ButtonStateValue.PUSHED;
            // Capturing the mouse keeps MouseUp coming to this control even when the button is
            // released outside it.
            Capture = true;
            Invalidate();
        }

        /// <summary>
        /// Skips all work once the control has been disposed. Otherwise it picks the state after
        /// release from where the cursor is now: HOVER if the client rectangle, converted to screen
        /// coordinates, contains it, otherwise NORMAL.
        /// </summary>
        private void CustomButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsDisposed)
                return;

            Rectangle r = RectangleToScreen(ClientRectangle);
            if (r.Contains(Cursor.Position.X, Cursor.Position.Y))
                ButtonState = ButtonStateValue.HOVER;
            else
                ButtonState = ButtonStateValue.NORMAL;
            Capture = false;
            Invalidate();
        }

        /// <summary>
        /// Repaints so the switch between the normal and dim palettes shows at once.
        /// </summary>
        private void CustomButton_EnabledChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
