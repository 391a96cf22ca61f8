/*
 * Draws a dashed reference line at a fixed data-space Y value across the whole clip area of a
 * graph. The position passes through the supplied transform, and all instances share one static
 * pen, so SetPenWidth changes the width of every reference line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Fennoro.Components.Graphing;
using Fennoro;
using SeismicLog.SeismogramDisplay.SyntheticDisplay;

namespace LineGraphing
{
    public class ReferenceLine : SyntheticMedia
    {
        private static Pen dashedPen;
        static ReferenceLine()
        {
            dashedPen = new Pen(Color.Black, 1);
            dashedPen.DashStyle = DashStyle.Dash;
        }
        public static float GetPenWidth()
        {
            return dashedPen.Width;
        }
        public static void SetPenWidth(float width)
        {
            dashedPen.Width = width;
        }
        public override bool UseAltX
        {
            get
            {
                return false;
            }
            set
            {
                // Alternate X is not supported, so setting it throws.
                throw new InvalidOperationException();
            }
        }
        private float y;
        public float Y
        {
            get
            {
                return y;
            }
            set
            {
                if (value != y)
                {
                    // Only a real change calls OnParametersChanged, so assigning the same value
                    // sends no notification.
                    y = value;
                    OnParametersChanged();
                }
            }
        }
        public override void Draw(Graphics graphics, Matrix transform, Axis xAxis, Axis yAxis)
        {
            if (!this.Visible)
            {
                return;
            }
            PointF[] points = { new PointF(0, y) };
            // A nonzero second matrix element means the axes are rotated or swapped, so the line
            // is drawn vertically at the transformed X instead of horizontally at the transformed
            // Y.
            bool rotated = !(transform.Elements[1] == 0);

            transform.TransformPoints(points);

            if (rotated)
            {
                graphics.DrawLine(dashedPen, points[0].X, graphics.ClipBounds.Top, points[0].X, graphics.ClipBounds.Bottom);
            }
            else
            {
                graphics.DrawLine(dashedPen, graphics.ClipBounds.Left, points[0].Y, graphics.ClipBounds.Right, points[0].Y);
            }
        }
    }
}
