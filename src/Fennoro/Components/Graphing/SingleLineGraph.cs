using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using LineGraphing;
using SeismicLog;
using SeismicLog.Editing;
using SeismicLog.Graphing;
using GraphLine = LineGraphing.GraphLine;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// A graph with four axes (X and Y, each with an alternate) on which the lines of
	/// <see cref="GraphLines"/> are plotted. It paints its back colour, grid, lines and axes, and
	/// takes the mouse through the graph base: zoom, pan, the context menu and the inline editing
	/// of an axis limit.
	/// </summary>
	public class SingleLineGraph : LineGraphBase, ISeriesParentGraph, ISingleLineGraph
	{
		const float Margin = 6f;
		const float HitDistance = 4f;

		Axis xAxis, altXAxis, yAxis, altYAxis;
		KeyedSeriesCollection graphLines;
		Rectangle graphArea;
		bool annotationsVisible = true;
		bool drawOffsetOverride;
		PaintEventHandler drawHandler;
		PropertiesDialogForm propertiesDialog;

		public SingleLineGraph() : this(null, null)
		{
		}

		public SingleLineGraph(Axis x, Axis y)
		{
			xAxis = x ?? new Axis(this, "", 0f, 10f, AxisType.XAxis, AxisSide.Primary);
			yAxis = y ?? new Axis(this, "", 0f, 10f, AxisType.YAxis, AxisSide.Primary);
			xAxis.Attach(this);
			yAxis.Attach(this);
			altXAxis = new Axis(this, "", 0f, 10f, AxisType.XAxis, AxisSide.Secondary) { Visible = false };
			altYAxis = new Axis(this, "", 0f, 10f, AxisType.YAxis, AxisSide.Secondary) { Visible = false };
			primaryXAxis = xAxis;
			graphLines = new KeyedSeriesCollection(this);
			BackColor = SystemColors.Control;
		}

		public override Axis XAxis { get { return xAxis; } }
		public override Axis AltXAxis { get { return altXAxis; } }
		public Axis YAxis { get { return yAxis; } set { yAxis = value; yAxis.Attach(this); Invalidate(); } }
		public Axis AltYAxis { get { return altYAxis; } }
		public override KeyedSeriesCollection GraphLines { get { return graphLines; } }

		/// <summary>The plot area as last laid out, in client coordinates.</summary>
		public Rectangle GraphArea { get { return graphArea; } }

		public bool AnnotationsVisible
		{
			get { return annotationsVisible; }
			set { annotationsVisible = value; Invalidate(); }
		}

		/// <summary>When set, the graph is drawn shifted by DrawPriOffset and DrawAltOffset.</summary>
		public bool DrawOffsetOverride
		{
			get { return drawOffsetOverride; }
			set { drawOffsetOverride = value; Invalidate(); }
		}

		/// <summary>Sets a handler that draws on top of the graph after each paint; null for none.</summary>
		public void SetDrawHandler(PaintEventHandler handler)
		{
			drawHandler = handler;
			Invalidate();
		}

		public PropertiesDialogForm PropertiesDialog
		{
			get
			{
				if (propertiesDialog == null)
					propertiesDialog = new PropertiesDialogForm(new GraphPropertiesEditor(this));
				return propertiesDialog;
			}
		}

		/// <summary>Adds one point to each line: y[i] at x goes to line i.</summary>
		public void AddPoints(float x, params float[] y)
		{
			graphLines.AddPoints(x, y);
			DataIsValid = false;
		}

		public void RedrawGraph()
		{
			DataIsValid = false;
			Invalidate();
		}

		/// <summary>Raises a line or collection event on the graph's own thread.</summary>
		public void ProcessEvent(Delegate handler, object[] args)
		{
			if (handler == null)
				return;
			if (InvokeRequired)
				BeginInvoke(handler, args);
			else
				handler.DynamicInvoke(args);
		}

		public void SortLines()
		{
			graphLines.Sort();
			Invalidate();
		}

		protected override void OnOrientationChanged()
		{
			foreach (Axis axis in new[] { xAxis, altXAxis, yAxis, altYAxis })
				axis.UpdateDirection();
		}

		protected override SingleLineGraph[] GetGraphs()
		{
			return new[] { this };
		}

		/// <summary>
		/// Height of one row of label text.
		/// </summary>
		public static float MeasureLabelDepth(Graphics g, Font font)
		{
			return (float)Math.Ceiling(g.MeasureString("0", font).Height);
		}

		//-----Layout and transforms-----

		/// <summary>
		/// The plot area inside bounds once the visible axes have taken their room.
		/// </summary>
		public RectangleF calcGraphArea(Graphics g, RectangleF bounds)
		{
			float half = MeasureLabelDepth(g, Font) / 2f;
			float left, right, top, bottom;
			if (XAxisVertical)
			{
				left = xAxis.GetDepth(g);
				right = altXAxis.GetDepth(g);
				top = yAxis.GetDepth(g);
				bottom = altYAxis.GetDepth(g);
			}
			else
			{
				left = yAxis.GetDepth(g);
				right = altYAxis.GetDepth(g);
				top = altXAxis.GetDepth(g);
				bottom = xAxis.GetDepth(g);
			}
			RectangleF area = RectangleF.FromLTRB(bounds.Left + Math.Max(left, half) + Margin, bounds.Top + Math.Max(top, half) + Margin,
				bounds.Right - Math.Max(right, half * 3f) - Margin, bounds.Bottom - Math.Max(bottom, half) - Margin);
			if (area.Width < 1f)
				area.Width = 1f;
			if (area.Height < 1f)
				area.Height = 1f;
			return area;
		}

		public Matrix GetTransform(RectangleF area, AxisSide xSide, AxisSide ySide)
		{
			return GetTransformOffset(area, xSide, ySide, SizeF.Empty);
		}

		/// <summary>
		/// The matrix that maps (x, y) data of the given axis pair into area, with the axes
		/// shifted by offset (x by Width, y by Height).
		/// </summary>
		public Matrix GetTransformOffset(RectangleF area, AxisSide xSide, AxisSide ySide, SizeF offset)
		{
			Axis x = AxisSide.Primary == xSide ? xAxis : altXAxis;
			Axis y = AxisSide.Primary == ySide ? yAxis : altYAxis;
			float ax, bx, ay, by;
			if (XAxisVertical)
			{
				x.GetScale(area.Top, area.Bottom, offset.Width, out ax, out bx);
				y.GetScale(area.Left, area.Right, offset.Height, out ay, out by);
				return new Matrix(0f, ax, ay, 0f, by, bx);
			}
			x.GetScale(area.Left, area.Right, offset.Width, out ax, out bx);
			y.GetScale(area.Top, area.Bottom, offset.Height, out ay, out by);
			return new Matrix(ax, 0f, 0f, ay, bx, by);
		}

		/// <summary>The (x, y) data under a client point, for the given axis pair.</summary>
		public PointF MouseLocToGraphPoint(Point location, AxisSide xSide, AxisSide ySide, RectangleF area)
		{
			using (Matrix m = GetTransform(area, xSide, ySide))
			{
				m.Invert();
				PointF[] p = { location };
				m.TransformPoints(p);
				return p[0];
			}
		}

		//-----Painting-----

		protected override void OnPaint(PaintEventArgs e)
		{
			SizeF pri, alt;
			GetDrawOffsets(this, out pri, out alt);
			if (drawOffsetOverride)
			{
				pri += DrawPriOffset;
				alt += DrawAltOffset;
			}
			DrawGraphOffset(e.Graphics, ClientRectangle, annotationsVisible, pri, alt);
			DrawOverlay(e.Graphics);
			if (drawHandler != null)
				drawHandler(this, e);
			DataIsValid = true;
			base.OnPaint(e);
		}

		public virtual void DrawGraph(Graphics g, RectangleF rect)
		{
			DrawGraph(g, rect, annotationsVisible);
		}

		public virtual void DrawGraph(Graphics g, RectangleF rect, bool annotations)
		{
			DrawLayout(g, rect, SizeF.Empty, SizeF.Empty);
		}

		internal virtual void DrawGraphOffset(Graphics g, Rectangle bounds, bool annotations, SizeF offset, SizeF offsetAlt)
		{
			DrawLayout(g, bounds, offset, offsetAlt);
		}

		/// <summary>
		/// Back colour, grid, lines, frame and axes, with the axes shifted by the pan offsets.
		/// </summary>
		void DrawLayout(Graphics g, RectangleF bounds, SizeF offset, SizeF offsetAlt)
		{
			using (SolidBrush back = new SolidBrush(BackColor))
				g.FillRectangle(back, bounds);
			RectangleF area = calcGraphArea(g, bounds);
			graphArea = Rectangle.Round(area);
			using (SolidBrush back = new SolidBrush(GraphBackColor))
				g.FillRectangle(back, area);

			Region clip = g.Clip;
			g.SetClip(area);
			if (GridVisible)
				DrawGrid(g, area, offset);
			foreach (GraphLine line in graphLines.OfType<GraphLine>())
			{
				if (!line.Visible)
					continue;
				using (Matrix m = GetTransformOffset(area, line.UseAltX ? AxisSide.Secondary : AxisSide.Primary, line.UseAltY ? AxisSide.Secondary : AxisSide.Primary, line.UseAltX ? offsetAlt : offset))
				{
					float min = (line.UseAltX ? altXAxis : xAxis).Min + (line.UseAltX ? offsetAlt : offset).Width;
					float max = (line.UseAltX ? altXAxis : xAxis).Max + (line.UseAltX ? offsetAlt : offset).Width;
					if (offset.IsEmpty && offsetAlt.IsEmpty)
						line.Draw(g, m);
					else
						line.Draw(g, m, min, max, 0f);
				}
			}
			g.Clip = clip;
			using (Pen frame = new Pen(ForeColor))
				g.DrawRectangle(frame, area.X, area.Y, area.Width, area.Height);

			foreach (Axis axis in new[] { xAxis, yAxis, altXAxis, altYAxis })
				DrawShiftedAxis(g, axis, area, AxisSide.Primary == axis.Side ? offset : offsetAlt);
		}

		void DrawShiftedAxis(Graphics g, Axis axis, RectangleF area, SizeF offset)
		{
			float shift = AxisType.XAxis == axis.AxisType ? offset.Width : offset.Height;
			if (shift == 0 || float.IsNaN(shift))
			{
				axis.DrawBeside(g, area);
				return;
			}
			float min = axis.Min, max = axis.Max;
			axis.SetRangeQuietly(min + shift, max + shift);
			axis.DrawBeside(g, area);
			axis.SetRangeQuietly(min, max);
		}

		void DrawGrid(Graphics g, RectangleF area, SizeF offset)
		{
			using (Pen pen = new Pen(GridColor) { DashStyle = DashStyle.Dot })
			{
				DrawGridLines(g, pen, xAxis, GridXSpacing, area, offset.Width, XAxisVertical);
				DrawGridLines(g, pen, yAxis, GridYSpacing, area, offset.Height, !XAxisVertical);
			}
		}

		static void DrawGridLines(Graphics g, Pen pen, Axis axis, float spacing, RectangleF area, float offset, bool vertical)
		{
			float start = vertical ? area.Top : area.Left, end = vertical ? area.Bottom : area.Right;
			float step = spacing > 0 ? spacing : axis.GetDivLength(g, end - start);
			float scale, shift;
			axis.GetScale(start, end, offset, out scale, out shift);
			float lo = Math.Min(axis.Min, axis.Max) + offset, hi = Math.Max(axis.Min, axis.Max) + offset;
			if (step <= 0 || float.IsNaN(lo) || float.IsNaN(hi) || (hi - lo) / step > 1000)
				return;
			for (double v = Math.Ceiling(lo / step) * step; v <= hi; v += step)
			{
				float p = scale * (float)v + shift;
				if (vertical)
					g.DrawLine(pen, area.Left, p, area.Right, p);
				else
					g.DrawLine(pen, p, area.Top, p, area.Bottom);
			}
		}

		//-----Hit testing-----

		protected override GraphContext GetContext(Point location)
		{
			using (Graphics g = CreateGraphics())
			{
				g.PageUnit = GraphicsUnit.Pixel;
				return GetGraphContext(location, calcGraphArea(g, new RectangleF(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height)));
			}
		}

		/// <summary>
		/// What lies under location when the plot area is area: an axis or one of its limits, a
		/// line, the plot area, or nothing (Invalid).
		/// </summary>
		protected internal GraphContext GetGraphContext(Point location, RectangleF area)
		{
			GraphContext context = new GraphContext(location);
			context.graphPoint = MouseLocToGraphPoint(location, AxisSide.Primary, AxisSide.Primary, area);
			context.valuePoint = MouseLocToGraphPoint(location, AxisSide.Secondary, AxisSide.Secondary, area);
			context.contextType = GraphContextType.Invalid;
			using (Graphics g = CreateGraphics())
			{
				foreach (Axis axis in new[] { xAxis, yAxis, altXAxis, altYAxis })
				{
					if (!axis.Visible)
						continue;
					float start, end, edge;
					RectangleF strip = axis.GetBounds(g, area, out start, out end, out edge);
					strip.Inflate(2f, 2f);
					ResolveAxisContext(context, axis, g, area, area, strip, this);
					if (GraphContextType.Invalid != context.contextType)
						return context;
				}
			}
			if (!area.Contains(location))
				return context;
			GraphLine hit = graphLines.OfType<GraphLine>().Reverse().FirstOrDefault(l => IsNear(l, location, area));
			context.contextType = hit != null ? GraphContextType.GraphLine : GraphContextType.GraphArea;
			context.target = hit != null ? (object)hit : this;
			return context;
		}

		bool IsNear(GraphLine line, Point location, RectangleF area)
		{
			if (!line.Visible || line.Count == 0)
				return false;
			using (Matrix m = GetTransform(area, line.UseAltX ? AxisSide.Secondary : AxisSide.Primary, line.UseAltY ? AxisSide.Secondary : AxisSide.Primary))
			{
				PointF[] p = Enumerable.Range(0, line.Count).Select(i => line.GetPoint(i)).ToArray();
				m.TransformPoints(p);
				for (int i = 0; i < p.Length; i++)
				{
					if (float.IsNaN(p[i].Y) || float.IsNaN(p[i].X))
						continue;
					if (Distance(location, p[i], p[i]) <= HitDistance)
						return true;
					if (line.LineVisible && i + 1 < p.Length && !float.IsNaN(p[i + 1].Y) && !float.IsNaN(p[i + 1].X) && Distance(location, p[i], p[i + 1]) <= HitDistance)
						return true;
				}
			}
			return false;
		}

		static float Distance(Point q, PointF a, PointF b)
		{
			float dx = b.X - a.X, dy = b.Y - a.Y;
			float t = dx == 0 && dy == 0 ? 0 : Math.Max(0, Math.Min(1, ((q.X - a.X) * dx + (q.Y - a.Y) * dy) / (dx * dx + dy * dy)));
			float px = a.X + t * dx - q.X, py = a.Y + t * dy - q.Y;
			return (float)Math.Sqrt(px * px + py * py);
		}

		//-----Auto-scale-----

		/// <summary>
		/// Fits each axis that may change to the visible lines plotted against it: the X axes to
		/// the lines' X ranges, rounded, the Y axes to their Y values inside the X window, padded.
		/// </summary>
		internal void ScaleToData()
		{
			GraphLine[] lines = graphLines.OfType<GraphLine>().Where(l => l.Visible && l.Count > 0).ToArray();
			foreach (bool alt in new[] { false, true })
			{
				Axis x = alt ? altXAxis : xAxis;
				GraphLine[] onX = lines.Where(l => l.UseAltX == alt).ToArray();
				if (onX.Length > 0 && x.UserPermissions.AllowRangeChange)
					onX.Select(l => l.XRange).Union().Rounded().ApplyTo(x);
			}
			foreach (bool alt in new[] { false, true })
			{
				Axis y = alt ? altYAxis : yAxis;
				GraphLine[] onY = lines.Where(l => l.UseAltY == alt).ToArray();
				if (onY.Length > 0 && y.UserPermissions.AllowRangeChange)
					onY.Select(l => l.GetYRange(KeyWindow(l))).Union().Padded().ApplyTo(y);
			}
			DataIsValid = false;
		}

		/// <summary>The X window of a line's axis in the line's own keys (flipped in elevation mode).</summary>
		AxisRange KeyWindow(GraphLine line)
		{
			Axis x = line.UseAltX ? altXAxis : xAxis;
			if (ElevationMode)
				return AxisRange.FromBounds(line.Elevation - x.Max, line.Elevation - x.Min);
			return AxisRange.FromBounds(x.Min, x.Max);
		}

		Control ISingleLineGraph.Parent
		{
			get { return Parent; }
		}
	}
}
