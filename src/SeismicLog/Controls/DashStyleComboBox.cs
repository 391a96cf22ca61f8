/*
 * This is an owner-drawn, non-editable combo box whose items are DashStyle values, each drawn as a
 * sample line using a copy of a stored pen. SetLinePen and GetLinePen exchange only clones, so the
 * control alone owns and disposes the pen it keeps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SeismicLog.Controls
{
    public class DashStyleComboBox : ComboBox
    {
        private Pen linePen;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DashStyleComboBox()
        {
            RuntimeInit.Loader.Initialize();
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            FillItems();
            // The items must already be filled, because index 0 selects the first of them.
            SelectedIndex = 0;

            linePen = new Pen(ForeColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void FillItems()
        {
            Items.Clear();
            Items.Add(DashStyle.Solid);
            Items.Add(DashStyle.Dash);
            Items.Add(DashStyle.Dot);
            Items.Add(DashStyle.DashDot);
            Items.Add(DashStyle.DashDotDot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLinePen(Pen pen)
        {
            if (pen == null) throw new ArgumentNullException();
            linePen.Dispose();
            // The caller keeps its own pen, and the control stores a clone that it disposes on the
            // next replacement.
            linePen = (Pen)pen.Clone();
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pen GetLinePen()
        {
            // The caller owns the returned clone and must dispose it.
            return (Pen)linePen.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            Graphics graphics = e.Graphics;
            // The container lets EndContainer undo the clip and smoothing mode set below.
            GraphicsContainer container = graphics.BeginContainer();

            Rectangle clipBounds = e.Bounds;
            Color background = Enabled ? e.BackColor : SystemColors.Control;
            // The inset is a fifth of the font height, so a 15 px font gives 3 and the line stops
            // 3 px short of each side.
            int margin = (int)(0.2F * global::Common.Utils.GetFontHeight(graphics, Font));
            clipBounds.Inflate(-margin, -margin);

            Pen pen = (Pen)linePen.Clone();
            pen.DashStyle = (DashStyle)Items[e.Index];
            // A highlighted item is drawn with a different back color, so the line takes the
            // control's BackColor to stay visible against it.
            if (e.BackColor != BackColor)
            {
                pen.Color = BackColor;
            }

            graphics.FillRectangle(new SolidBrush(background), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            graphics.Clip = new Region(clipBounds);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            PointF start = new PointF(e.Bounds.X, e.Bounds.Y + (e.Bounds.Height / 2.0F));
            PointF end = new PointF(e.Bounds.Right, start.Y);
            graphics.DrawLine(pen, start, end);

            pen.Dispose();
            graphics.EndContainer(container);
        }
    }
}
