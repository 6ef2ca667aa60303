using System.Drawing;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// Borderless popup shown modal by MainForm.ShowPopup, which returns the string the popup
    /// closed with.
    /// </summary>
    public class CustomPopup : Form
    {
        private bool closing = false;

        public CustomPopup()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            BackColor = Color.White;
        }

        public string PopupResult { get; private set; }

        /// <summary>
        /// Records the result and closes. A second call, as from a FormClosed handler, only
        /// records the result again.
        /// </summary>
        public void ClosePopup(string result)
        {
            PopupResult = result;
            if (closing)
                return;
            closing = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            closing = true;
            base.OnFormClosing(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A borderless form gets a thin outline so it stands out from the main form.
            e.Graphics.DrawRectangle(Pens.DarkGray, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }
}
