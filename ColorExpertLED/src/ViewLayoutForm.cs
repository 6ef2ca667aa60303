/*
 * Sizes a fixed window to a grid of cells from the S-Box's master cabinet count and paints each
 * group, ordered by GroupID, into its own cell. Each cell holds a header line and the group's
 * cabinets scaled to fit. OnPaint places cells with the same constants the constructor uses for
 * the window size, so the two must change together. The two fonts are created in
 * InitializeComponent and released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// Draws the layout of one S-Box: each group (master cabinet) in its own cell, two cells to a
    /// row in group order, with its cabinets at their positions, their ids and their module grids.
    /// </summary>
    public class ViewLayoutForm : Form
    {
        const int CELL_WIDTH = 480;
        const int CELL_HEIGHT = 270;
        const int CELL_MARGIN = 24;
        const int LABEL_HEIGHT = 30;

        private SBoxDevice sbox;

        public ViewLayoutForm(SBoxDevice sbox)
        {
            InitializeComponent();
            this.sbox = sbox;

            // At least one cell is laid out, so an S-Box with no groups still gets a window. Rows
            // round up: 3 groups give 2 columns and 2 rows, so the window is 24 + 2*(480+24) =
            // 1032 wide and 24 + 2*(30+270+24) = 672 high.
            int groupCount = Math.Max(1, sbox.MasterCabinets.Count);
            int columns = Math.Min(2, groupCount);
            int rows = (groupCount + 1) / 2;
            ClientSize = new Size(CELL_MARGIN + columns * (CELL_WIDTH + CELL_MARGIN),
                CELL_MARGIN + rows * (LABEL_HEIGHT + CELL_HEIGHT + CELL_MARGIN));
            Text = "View Layout - Control box : " + sbox.IP;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int index = 0;
            foreach (MasterCabinet group in sbox.MasterCabinets.Values.OrderBy(g => g.GroupID))
            {
                // Even indexes go to the left column and odd ones to the right, and every two
                // indexes start a new row: index 3 gives x = 24 + 504 = 528 and y = 24 + 324 =
                // 348.
                Point cell = new Point(
                    CELL_MARGIN + (index % 2) * (CELL_WIDTH + CELL_MARGIN),
                    CELL_MARGIN + (index / 2) * (LABEL_HEIGHT + CELL_HEIGHT + CELL_MARGIN));
                drawGroup(e.Graphics, group, cell);
                index++;
            }
        }

        private void drawGroup(Graphics g, MasterCabinet group, Point cell)
        {
            using (Brush textBrush = new SolidBrush(Color.FromArgb(69, 69, 69)))
            using (Pen cabinetPen = new Pen(Color.FromArgb(69, 69, 69), 2))
            using (Pen modulePen = new Pen(Color.FromArgb(198, 204, 213)))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString("Group " + group.GroupID + "   IP : " + group.IP, groupLabelFont, textBrush, cell.X, cell.Y);

                // A group without cabinets shows only its header line.
                List<Cabinet> cabinets = group.cabinetLayout.CabinetList;
                if (cabinets.Count == 0)
                    return;

                // The group's cabinets are scaled together so the whole group fits its cell.
                int width = cabinets.Max(c => c.cx + c.cWidth);
                int height = cabinets.Max(c => c.cy + c.cHeight);
                // The smaller ratio keeps the aspect: a group 960 wide and 270 high gives min(0.5,
                // 1.0) = 0.5 and is drawn 480x135. The extent is measured from the origin, so
                // cabinet offsets from 0,0 stay inside the cell.
                float scale = Math.Min((float)CELL_WIDTH / width, (float)CELL_HEIGHT / height);
                float top = cell.Y + LABEL_HEIGHT;

                foreach (Cabinet cabinet in cabinets)
                {
                    RectangleF r = new RectangleF(cell.X + cabinet.cx * scale, top + cabinet.cy * scale,
                        cabinet.cWidth * scale, cabinet.cHeight * scale);
                    g.FillRectangle(Brushes.White, r);
                    // Starting at 1 and stopping before ModuleCol draws only the inner lines,
                    // because the cabinet edges get the thicker pen afterwards; a cabinet 4
                    // modules wide gets lines at 1, 2 and 3 module widths.
                    for (int col = 1; col < cabinet.ModuleCol; col++)
                    {
                        float x = r.X + col * cabinet.mWidth * scale;
                        g.DrawLine(modulePen, x, r.Top, x, r.Bottom);
                    }
                    for (int row = 1; row < cabinet.ModuleRow; row++)
                    {
                        float y = r.Y + row * cabinet.mHeight * scale;
                        g.DrawLine(modulePen, r.Left, y, r.Right, y);
                    }
                    // The outline goes on after the fill and the module lines so it stays on top,
                    // and the id is centered in the scaled rectangle.
                    g.DrawRectangle(cabinetPen, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(cabinet.id.ToString(), cabinetIdFont, textBrush, r, center);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The fonts are plain fields, not part of any control collection, so the form has
                // to dispose of them itself.
                groupLabelFont.Dispose();
                cabinetIdFont.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Drawing.Font groupLabelFont;
        private System.Drawing.Font cabinetIdFont;

        private void InitializeComponent()
        {
            this.groupLabelFont = new System.Drawing.Font("QuavilorOne 500", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cabinetIdFont = new System.Drawing.Font("QuavilorOne 400", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.SuspendLayout();
            // 
            // ViewLayoutForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 249);
            this.ClientSize = new System.Drawing.Size(1032, 348);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewLayoutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Layout";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
