/*
 * Shows a button that paints a color swatch with a drop-down arrow beside it. Clicking it opens a
 * CustomColorDialog just below the button. The chosen color goes through the Color property, which
 * raises ColorChangedEvent only when the value actually differs.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace SeismicLog.Controls
{
    class ToolStripColorSelectBox : Button
    {
        public ToolStripColorSelectBox(Color value)
        {
            // These handlers repaint the button so the custom drawing is redone over the base
            // button's hover and pressed looks.
            this.MouseEnter += OnMouseEnter;
            this.MouseLeave += OnMouseLeave;
            this.MouseUp += OnMouseUp;
            this.Paint += OnPaint;
            this.Click += OnButtonClick;
            // The field starts as Color.Empty, so any other color raises the event here, before an
            // outside handler can be attached.
            Color = value; // Update control color
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                // Assigning the current color again raises no event.
                if (_color != value)
                {
                    _color = value;
                    OnColorChanged(value);
                }
            }
        }

        public event EventHandler<ColorChangedEventArgs> ColorChangedEvent;

        private Color _color;

        protected virtual void OnColorChanged(Color color)
        {
            if (ColorChangedEvent != null)
                ColorChangedEvent(this, new ColorChangedEventArgs(color));
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            this.Invalidate();
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // The point is the button's bottom-left corner, converted to screen coordinates so the
            // dialog opens just below the button.
            Point pos = new Point(0, this.Height);
            pos = this.PointToScreen(pos);
            using (CustomColorDialog csd = new CustomColorDialog(pos.X, pos.Y))
            {
                csd.TopMost = true;
                csd.ShowDialog();
                // Cancelling leaves the color unchanged.
                if (csd.DialogResult == DialogResult.OK)
                    Color = csd.SelectedColor;

                this.Invalidate();
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = this.ClientRectangle;
            byte padding = 4;
            byte arrowWidth = 15;
            // For a 100x24 button the box is at (4,4), 80 wide and 15 high. The trailing -1 keeps
            // the border drawn by DrawRectangle inside the swatch, and the box ends left of the
            // arrow strip.
            Rectangle colorBoxBounds = new Rectangle(
                bounds.Left + padding,
                bounds.Top + padding,
                bounds.Width - padding - arrowWidth -1,
                bounds.Height - padding * 2 -1);

            // Paint the color box
            using (SolidBrush b = new SolidBrush(Color))
                g.FillRectangle(b, colorBoxBounds);

            // Draw the box border
            using (Pen p = new Pen(Color.Black))
                g.DrawRectangle(p, colorBoxBounds);

            // Draws the arrow
            Point start;
            Point end;
            using (Pen p = new Pen(Color.Black))
            {
                // Lines of length 5, 3 and 2 pixels, one row apart and centred on x = Width - 7,
                // form a small downward-pointing arrow.
                start = new Point(bounds.Width - 9, bounds.Height / 2 -1);
                end = new Point(bounds.Width - 5, bounds.Height / 2 -1);
                g.DrawLine(p, start, end);

                start = new Point(bounds.Width - 8, bounds.Height / 2);
                end = new Point(bounds.Width - 6, bounds.Height / 2);
                g.DrawLine(p, start, end);

                start = new Point(bounds.Width - 7, bounds.Height / 2);
                end = new Point(bounds.Width - 7, bounds.Height / 2 + 1);
                g.DrawLine(p, start, end);
            }
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                // A dark line next to a light one, a pixel apart, forms an etched divider between
                // the swatch and the arrow.
                start = new Point(bounds.Width - 12, 4);
                end = new Point(bounds.Width - 12, bounds.Height - 5);
                g.DrawLine(pen, start, end);
            }
            using (Pen pen = new Pen(SystemColors.ControlLightLight))
            {
                start = new Point(bounds.Width - 11, 4);
                end = new Point(bounds.Width - 11, bounds.Height - 5);
                g.DrawLine(pen, start, end);
            }
        }
    }

    /// <summary>
    /// Carries the new color to ColorChangedEvent handlers as a public field.
    /// </summary>
    class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color;
    }

}
