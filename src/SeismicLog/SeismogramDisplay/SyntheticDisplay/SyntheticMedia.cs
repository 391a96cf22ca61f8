/*
 * Draws translucent filled rectangles over a graph: bands between two data values and narrow
 * markers around a single value. Both concrete kinds build a device rectangle by passing their
 * edge values through the graph's transform as x coordinates and filling the other direction with
 * the graphics clip bounds. The abstract base holds the shared state: visibility, name,
 * alternate-axis flags and an optional linked GraphLine whose visibility it copies through an
 * event subscription. Parameter setters raise ParametersChanged only when a value actually
 * changes, so listeners can redraw. Dispose detaches the line handler first; each subclass then
 * releases its brush before the base marks itself disposed.
 */
namespace SeismicLog.SeismogramDisplay.SyntheticDisplay
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Fennoro.Components.Graphing;
    using GraphLine = LineGraphing.GraphLine;

    /// <summary>
    /// Band between data values left and right, filled across the whole clip extent in the other
    /// direction; either edge may be infinite to reach the visible edge.
    /// </summary>
    public class RangeMedia : SyntheticMedia
    {
        public RangeMedia(float left, float right)
        {
            brush = new SolidBrush(Color.FromArgb(50, Color.Black));
            this.left = left;
            this.right = right;
        }
        /// <summary>
        /// The brush starts as 50-alpha black and is then overwritten, so the band uses the given
        /// color with that color's own alpha.
        /// </summary>
        public RangeMedia(float left, float right, Color color)
        {
            brush = new SolidBrush(Color.FromArgb(50, Color.Black));
            this.left = left;
            this.right = right;
            brush.Color = color;
        }

        /// <summary>
        /// Changes to Color, Right and Left raise ParametersChanged only when the new value
        /// differs, so assigning the same value triggers no redraw.
        /// </summary>
        public Color Color
        {
            get =>
                brush.Color;
            set
            {
                if (value != brush.Color)
                {
                    brush.Color = value;
                    OnParametersChanged();
                }
            }
        }

        public float Right
        {
            get =>
                right;
            set
            {
                if (value != right)
                {
                    right = value;
                    OnParametersChanged();
                }
            }
        }

        public float Left
        {
            get =>
                left;
            set
            {
                if (value != left)
                {
                    left = value;
                    OnParametersChanged();
                }
            }
        }

        /// <summary>
        /// The brush is released and nulled before the base call, so a second Dispose skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (brush != null)
            {
                brush.Dispose();
                brush = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps the band edges to device space by transforming (left, 0) and (right, 0), so only
        /// the x data value matters.
        /// </summary>
        private RectangleF GetBounds(Graphics graphics, Matrix transform)
        {
            float[] elements = transform.Elements;
            // A nonzero second matrix element means data x feeds device y, i.e. the graph is
            // rotated and the band runs horizontally across the clip area.
            bool rotated = elements[1] != 0f;
            PointF[] pts = new PointF[] { new PointF(left, 0f), new PointF(right, 0f) };
            transform.TransformPoints(pts);
            if (rotated)
            {
                // An infinite edge is replaced with a clip edge; the XOR flips the choice when the
                // axis scale is negative. For example, left = -infinity with a positive scale
                // picks Top; with a negative scale, true XOR true is false and it picks Bottom.
                if (float.IsInfinity(left))
                {
                    pts[0].Y = float.IsNegativeInfinity(left) ^ (elements[1] < 0f) ? graphics.ClipBounds.Top : graphics.ClipBounds.Bottom;
                }
                if (float.IsInfinity(right))
                {
                    pts[1].Y = float.IsNegativeInfinity(right) ^ (elements[1] < 0f) ? graphics.ClipBounds.Top : graphics.ClipBounds.Bottom;
                }
                // A negative scale can put the transformed left edge after the right one; swapping
                // keeps the height non-negative for RectangleF.
                if (pts[0].Y > pts[1].Y)
                {
                    float y = pts[0].Y;
                    pts[0].Y = pts[1].Y;
                    pts[1].Y = y;
                }
                // The other direction always spans the full clip width, so the band ignores any y
                // data value.
                pts[0].X = graphics.ClipBounds.Left;
                pts[1].X = graphics.ClipBounds.Right;
            }
            else
            {
                if (float.IsInfinity(left))
                {
                    // Same rule as the rotated case on the horizontal axis: -infinity maps to Left
                    // unless the first element is negative, in which case it maps to Right.
                    pts[0].X = float.IsNegativeInfinity(left) ^ (elements[0] < 0f) ? graphics.ClipBounds.Left : graphics.ClipBounds.Right;
                }
                if (float.IsInfinity(right))
                {
                    pts[1].X = float.IsNegativeInfinity(right) ^ (elements[0] < 0f) ? graphics.ClipBounds.Left : graphics.ClipBounds.Right;
                }
                if (pts[0].X > pts[1].X)
                {
                    float x = pts[0].X;
                    pts[0].X = pts[1].X;
                    pts[1].X = x;
                }
                pts[0].Y = graphics.ClipBounds.Top;
                pts[1].Y = graphics.ClipBounds.Bottom;
            }
            // The rectangle starts at the sorted first point, and the second point supplies its
            // width and height.
            return new RectangleF(pts[0], new SizeF(pts[1].X - pts[0].X, pts[1].Y - pts[0].Y));
        }

        public override void Draw(Graphics graphics, Matrix transform, Axis xAxis, Axis yAxis)
        {
            if (Visible)
            {
                // An inverted range draws nothing; equal edges still reach FillRectangle with zero
                // width.
                if (right < left)
                {
                    return;
                }
                RectangleF toRect = this.GetBounds(graphics, transform);
                graphics.FillRectangle(brush, toRect);
            }
        }

        private float left;
        private float right;
        private SolidBrush brush;
    }

    /// <summary>
    /// Single-value marker drawn as a thin band centered on location, built the same way as
    /// RangeMedia.
    /// </summary>
    public class MarkerMedia : SyntheticMedia
    {
        public MarkerMedia(float location, Color color, bool vertical)
        {
            brush = new SolidBrush(Color.FromArgb(50, Color.Black));
            this.location = location;
            brush.Color = color;
            this.vertical = vertical;
        }

        public Color Color
        {
            get =>
                brush.Color;
            set
            {
                if (value != brush.Color)
                {
                    brush.Color = value;
                    OnParametersChanged();
                }
            }
        }

        public float Location
        {
            get =>
                location;
            set
            {
                if (value != location)
                {
                    location = value;
                    OnParametersChanged();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (brush != null)
            {
                brush.Dispose();
                brush = null;
            }
            base.Dispose(disposing);
        }

        private RectangleF GetBounds(Graphics graphics, Matrix transform, Axis xAxis, Axis yAxis)
        {
            // The half-width is in data units: the axis range divided by the clip size in pixels.
            // With a range of 100 over a 500-pixel clip width it is 0.2, so the marker covers 0.4
            // data units, about two pixels if the transform spreads that range across the clip
            // width.
            float halfWidth = !vertical ? (xAxis.Range / graphics.ClipBounds.Width) : (xAxis.Range / graphics.ClipBounds.Height);
            // Finite location keeps both edges finite; an infinite location makes both edges
            // infinite, which the clip-edge substitution below handles.
            float left = location - halfWidth;
            float right = location + halfWidth;
            float[] elements = transform.Elements;
            bool rotated = elements[1] != 0f;
            PointF[] pts = new PointF[] { new PointF(left, 0f), new PointF(right, 0f) };
            transform.TransformPoints(pts);
            if (rotated)
            {
                if (float.IsInfinity(left))
                {
                    pts[0].Y = float.IsNegativeInfinity(left) ^ (elements[1] < 0f) ? graphics.ClipBounds.Top : graphics.ClipBounds.Bottom;
                }
                if (float.IsInfinity(right))
                {
                    pts[1].Y = float.IsNegativeInfinity(right) ^ (elements[1] < 0f) ? graphics.ClipBounds.Top : graphics.ClipBounds.Bottom;
                }
                if (pts[0].Y > pts[1].Y)
                {
                    float y = pts[0].Y;
                    pts[0].Y = pts[1].Y;
                    pts[1].Y = y;
                }
                pts[0].X = graphics.ClipBounds.Left;
                pts[1].X = graphics.ClipBounds.Right;
            }
            else
            {
                if (float.IsInfinity(left))
                {
                    pts[0].X = float.IsNegativeInfinity(left) ^ (elements[0] < 0f) ? graphics.ClipBounds.Left : graphics.ClipBounds.Right;
                }
                if (float.IsInfinity(right))
                {
                    pts[1].X = float.IsNegativeInfinity(right) ^ (elements[0] < 0f) ? graphics.ClipBounds.Left : graphics.ClipBounds.Right;
                }
                if (pts[0].X > pts[1].X)
                {
                    float x = pts[0].X;
                    pts[0].X = pts[1].X;
                    pts[1].X = x;
                }
                pts[0].Y = graphics.ClipBounds.Top;
                pts[1].Y = graphics.ClipBounds.Bottom;
            }
            return new RectangleF(pts[0], new SizeF(pts[1].X - pts[0].X, pts[1].Y - pts[0].Y));
        }

        public override void Draw(Graphics graphics, Matrix transform, Axis xAxis, Axis yAxis)
        {
            if (Visible)
            {
                // No ordering check is needed here, since right is always location plus a
                // non-negative half-width for non-negative range and clip size.
                RectangleF toRect = this.GetBounds(graphics, transform, xAxis, yAxis);
                graphics.FillRectangle(brush, toRect);
            }
        }

        private SolidBrush brush;
        private float location;
        private bool vertical;
    }

    /// <summary>
    /// Base for overlay media: owns visibility, naming, alternate-axis flags, the linked line and
    /// the disposal state that subclasses extend through Dispose(bool).
    /// </summary>
    public abstract class SyntheticMedia : GraphMedia, IDisposable
    {

        /// <summary>
        /// Media start visible until a linked line or a caller changes that.
        /// </summary>
        protected SyntheticMedia()
        {
            visible = true;
        }

        public bool IsDisposed =>
            this.disposed;

        public abstract void Draw(Graphics graphics, Matrix transform, Axis xAxis, Axis yAxis);

        /// <summary>
        /// After disposal both the getter and the setter throw ObjectDisposedException; the setter
        /// raises ParametersChanged only on a real change. UseAltY follows the same rules.
        /// </summary>
        public virtual bool UseAltX
        {
            get =>
                (!disposed) ? useAltX : throw new ObjectDisposedException(EncryptedStrings.Default.Get(28128));
            set
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(EncryptedStrings.Default.Get(28170));
                }
                if (value != useAltX)
                {
                    useAltX = value;
                    OnParametersChanged();
                }
            }
        }

        public virtual bool UseAltY
        {
            get =>
                (!disposed) ? useAltY : throw new ObjectDisposedException(EncryptedStrings.Default.Get(28212));
            set
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(EncryptedStrings.Default.Get(28254));
                }
                if (value != useAltY)
                {
                    useAltY = value;
                    OnParametersChanged();
                }
            }
        }

        public string Name
        {
            get =>
                name;
            set =>
                name = value;
        }

        /// <summary>
        /// Setting Visible directly raises no event; the linked line handler also sets it.
        /// </summary>
        public bool Visible
        {
            get =>
                visible;
            set =>
                visible = value;
        }

        private GraphLine LinkedLine
        {
            get =>
                forLine;
            set =>
                forLine = value;
        }

        /// <summary>
        /// Replacing the line first unsubscribes from the old one, so a medium never listens to two
        /// lines at once.
        /// </summary>
        public GraphLine ForLine
        {
            get =>
                this.LinkedLine;
            set
            {
                if (this.LinkedLine != null)
                {
                    this.LinkedLine.VisibleChanged -= new EventHandler(this.OnForLineVisibleChanged);
                }
                if (value != null)
                {
                    value.VisibleChanged += new EventHandler(this.OnForLineVisibleChanged);
                    // The new line's current visibility is copied at once, because the handler
                    // fires only on later changes.
                    this.Visible = value.Visible;
                }
                // Setting null only unsubscribes and leaves Visible at its last value.
                this.LinkedLine = value;
            }
        }

        private void OnForLineVisibleChanged(object sender, EventArgs e)
        {
            // The visibility is read from ForLine rather than the sender, which is the same object
            // while subscribed.
            this.Visible = this.ForLine.Visible;
        }

        public event EventHandler ParametersChanged;

        /// <summary>
        /// Subclasses call this from their setters; with no subscribers it does nothing.
        /// </summary>
        protected virtual void OnParametersChanged()
        {
            if (this.ParametersChanged != null)
            {
                this.ParametersChanged(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            // Clearing ForLine removes the VisibleChanged subscription, so the linked line no
            // longer holds a reference to this medium.
            this.ForLine = null;
            Dispose(true);
        }

        /// <summary>
        /// The finalizer passes false, so this base suppresses nothing and only sets the disposed
        /// flag.
        /// </summary>
        ~SyntheticMedia()
        {
            Dispose(false);
        }

        /// <summary>
        /// The disposed flag makes repeat calls no-ops here, and finalization is suppressed only on
        /// an explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }
            }
        }

        private bool disposed;
        private bool useAltX;
        private bool useAltY;
        private string name;
        private bool visible;
        private GraphLine forLine;
    }
}
