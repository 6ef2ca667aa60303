using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// A button drawn with one image per state: normal, mouse over and pressed.
    /// </summary>
    public class ImageButton : PictureBox
    {
        private Image normalImage;

        public ImageButton()
        {
            SizeMode = PictureBoxSizeMode.StretchImage;
            Cursor = Cursors.Hand;
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                Image = value;
            }
        }

        public Image OverImage { get; set; }

        public Image SelectImage { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Image = OverImage ?? NormalImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Image = NormalImage;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Image = SelectImage ?? NormalImage;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Image = ClientRectangle.Contains(e.Location) ? (OverImage ?? NormalImage) : NormalImage;
        }
    }

    /// <summary>
    /// The text button of the popups and pages: CustomButton's look, with the text drawn dim while
    /// the button is disabled.
    /// </summary>
    public class ImageTextButton : Controls.CustomButton
    {
    }
}
