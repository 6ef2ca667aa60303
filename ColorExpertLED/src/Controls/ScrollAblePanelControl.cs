using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScrollAblePanel
{
    /// <summary>
    /// A panel whose content, EditablePanel, is moved up and down by a thin bar on the right side:
    /// the bar drags, and the wheel of a child is passed on through fakeMouseEvent.
    /// </summary>
    public class ScrollAblePanelControl : UserControl
    {
        private Panel editablePanel;
        private int scrollBarSize = 15;
        private int barTop = 0;
        private bool dragging = false;
        private int dragOffset;
        private const int BarWidth = 6;

        public ScrollAblePanelControl()
        {
            editablePanel = new Panel();
            editablePanel.Name = "EditablePanel";
            Controls.Add(editablePanel);
            DoubleBuffered = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel EditablePanel
        {
            get { return editablePanel; }
        }

        /// <summary>
        /// Height of the bar in pixels.
        /// </summary>
        public int ScrollBarSize
        {
            get { return scrollBarSize; }
            set
            {
                scrollBarSize = value;
                Invalidate();
            }
        }

        private int ScrollRange { get { return Math.Max(0, editablePanel.Height - Height); } }

        private int BarRange { get { return Math.Max(0, Height - scrollBarSize); } }

        /// <summary>
        /// Moves the bar to the given top and the content with it, in proportion.
        /// </summary>
        private void MoveBar(int top)
        {
            barTop = Math.Max(0, Math.Min(BarRange, top));
            editablePanel.Top = BarRange == 0 ? 0 : -(int)Math.Round((double)ScrollRange * barTop / BarRange);
            Invalidate();
        }

        /// <summary>
        /// Scrolls the content by the wheel of a mouse event raised on one of its children.
        /// </summary>
        public void fakeMouseEvent(object sender, MouseEventArgs e)
        {
            if (ScrollRange == 0)
                return;
            int contentTop = -editablePanel.Top - Math.Sign(e.Delta) * 40;
            contentTop = Math.Max(0, Math.Min(ScrollRange, contentTop));
            MoveBar((int)Math.Round((double)BarRange * contentTop / ScrollRange));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            fakeMouseEvent(this, e);
        }

        private Rectangle BarRectangle
        {
            get { return new Rectangle(Width - BarWidth - 2, barTop, BarWidth, scrollBarSize); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (BarRectangle.Contains(e.Location))
            {
                dragging = true;
                dragOffset = e.Y - barTop;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
                MoveBar(e.Y - dragOffset);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ScrollRange == 0)
                return;
            using (Brush b = new SolidBrush(Color.FromArgb(191, 191, 191)))
            {
                e.Graphics.FillRectangle(b, BarRectangle);
            }
        }
    }
}
