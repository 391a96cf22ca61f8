/*
 * This button, once a ContextMenuStrip is assigned, shows a down-arrow image and opens the menu on
 * left mouse down. OnMouseDown picks a drop direction that fits the screen and pumps messages
 * until the menu closes. Click and MouseUp events that arrive meanwhile are recorded in the
 * pending fields and replayed afterwards. The arrow bitmap is static, so every instance shares one
 * drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SeismicLog.Controls
{
    public class DropDownButton : Button
    {
        /// <summary>
        /// The bitmap is built from the DPI of the first button that shows an arrow, and later
        /// buttons reuse it whatever their own DPI.
        /// </summary>
        private static Bitmap arrowBitmap;

        bool clickPending;
        bool mouseUpPending;
        MouseEventArgs pendingMouseUpArgs;
        bool menuShowing;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DropDownButton()
        {
            RuntimeInit.Loader.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size GetArrowSize(int dpi)
        {
            // Once the bitmap exists, its real size is returned instead of a computed one.
            if (arrowBitmap != null) return arrowBitmap.Size;
            int width = (int)Math.Round((double)(dpi / 18F));
            if (width % 2 == 0) // width must be odd for the arrow to look centered
                width++;
            // At 120 dpi, 120/18 rounds to 7, which is already odd, so the size is 11 by
            // round(3.5) = 4.
            return new Size(width + 4, (int)Math.Round((double)(width / 2F)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CreateArrowBitmap()
        { // draw the arrow-shaped bitmap
            Graphics graphics = CreateGraphics();

            int width = (int)Math.Round((double)(graphics.DpiX / 18F));
            Brush brush = SystemBrushes.WindowText;
            Pen pen = new Pen(brush);
            if (width % 2 == 0) // width must be odd for the arrow to look centered
                width++;
            int height = (int)Math.Round((double)((width + 1) / 2F));

            // The bitmap is 4 pixels wider than the triangle, and with right alignment those empty
            // columns keep the arrow off the button's edge.
            Bitmap bitmap = new Bitmap(width + 4, height, graphics);
            graphics.Dispose();
            graphics = Graphics.FromImage(bitmap);
            graphics.PageUnit = GraphicsUnit.Pixel;

            // With width 7 and height 4 the points are (0,0), (6,0) and (3,3), which trace a
            // downward-pointing triangle.
            GraphicsPath path = new GraphicsPath(new Point[] { new Point(0, 0), new Point(width - 1, 0), new Point(width / 2, height - 1), new Point(0, 0) }, // triangle
                                                new byte[] { (byte)PathPointType.Line,
                                                (byte)PathPointType.Line,
                                                (byte)PathPointType.Line,
                                                (byte)PathPointType.Line});
            graphics.FillPath(brush, path);
            graphics.DrawPath(pen, path);

            graphics.Dispose();
            pen.Dispose();
            path.Dispose();

            arrowBitmap = bitmap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowArrow()
        {
            if (arrowBitmap == null)
            {
                CreateArrowBitmap();
            }
            Image = arrowBitmap;
            ImageAlign = ContentAlignment.MiddleRight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void HideArrow()
        {
            Image = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            if (ContextMenuStrip != null)
            {
                // An image that is already set stays in place, and the arrow is added only to a
                // button without one.
                if (Image == null)
                {
                    ShowArrow();
                }
            }
            else if (Image != null)
            {
                HideArrow();
            }
            base.OnContextMenuStripChanged(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (ContextMenuStrip != null && e.Button == MouseButtons.Left)
            {
                if (menuShowing)
                { // protect against reentrancy when mouse is up or down a lot with context menu up
                    // Hiding the menu ends the wait loop of the outer OnMouseDown call, which then
                    // finishes the replay.
                    ContextMenuStrip.Hide();
                    base.OnMouseDown(e);
                    return;
                }

                clickPending = false;
                mouseUpPending = false;
                menuShowing = true;

                Point location = PointToScreen(new Point(0, 0));
                Rectangle workingArea = Screen.FromPoint(location).WorkingArea;
                location.X -= workingArea.X;
                location.Y -= workingArea.Y;
                bool fitsRight = location.X + ContextMenuStrip.Width < workingArea.Width; // room to drop to the right
                bool fitsBelow = location.Y + Height + ContextMenuStrip.Height < workingArea.Height; // room to drop below
                ToolStripDropDownDirection direction = fitsRight
                    ? (fitsBelow ? ToolStripDropDownDirection.BelowRight : ToolStripDropDownDirection.AboveRight)
                    : (fitsBelow ? ToolStripDropDownDirection.BelowLeft : ToolStripDropDownDirection.AboveLeft);
                // The location is reused as a client-coordinate anchor at the edge that matches
                // the direction. For example, a 200 px menu on a button 1800 px into a 1920 px
                // area cannot fit right, so it opens leftward from X = Width.
                location.X = fitsRight ? 0 : Width;
                location.Y = fitsBelow ? Height : 0;

                // The base handlers run before the blocking loop, so MouseDown subscribers are not
                // delayed until the menu closes.
                base.OnMouseDown(e);

                ContextMenuStrip.Show(this, location, direction);
                // While the menu is visible, OnClick and OnMouseUp run inside DoEvents here and
                // only record their events.
                while (ContextMenuStrip.Visible)
                {
                    Application.DoEvents();
                }

                // Click is replayed before MouseUp, and both now reach the base handlers because
                // the menu is hidden.
                if (clickPending)
                {
                    clickPending = false;
                    OnClick(EventArgs.Empty);
                }
                if (mouseUpPending)
                {
                    mouseUpPending = false;
                    OnMouseUp(pendingMouseUpArgs);
                    pendingMouseUpArgs = null;
                }

                menuShowing = false;
                return;
            }
            base.OnMouseDown(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (ContextMenuStrip != null && ContextMenuStrip.Visible)
            {
                mouseUpPending = true;
                // The event args are kept so the replayed MouseUp carries the original position
                // and button.
                pendingMouseUpArgs = e;
                return;
            }
            base.OnMouseUp(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e)
        {
            if (ContextMenuStrip != null && ContextMenuStrip.Visible)
            {
                clickPending = true;
                return;
            }
            base.OnClick(e);
        }
    }
}
