using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LineGraphing;
using SeismicLog.Editing;
using SeismicLog.GraphPermissionTypes;
using SeismicLog.Graphing;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// One axis of a graph: its range, the side it sits on, its ticks, labels and title. The graph
	/// lays the axes out with <see cref="GetDepth"/>, draws them with <see cref="Draw"/> and hit
	/// tests them with <see cref="GetContext"/>.
	/// </summary>
	public class Axis : SeismicLog.IAxis
	{
		const float TickLength = 5f;
		const float Gap = 2f;

		protected LineGraphBase _parent;
		protected AxisDirection _direction;
		AxisSide side;
		AxisType axisType;
		string text = "";
		string unitText = "";
		float min;
		float max = 10f;
		bool visible = true;
		Color foreColor = SystemColors.ControlText;
		int precision;
		bool usesAutoPrecision = true;
		int exponent;
		bool exponentIsAuto = true;
		IAxisLabelFormatter customFormatter;
		PropertiesDialogForm propertiesDialog;

		public event EventHandler RangeChanged;
		public event EventHandler ForeColorChanged;
		public event EventHandler PrecisionChanged;
		public event EventHandler VisibleChanged;

		public Axis()
		{
		}

		public Axis(LineGraphBase parent, string text, float min, float max, AxisType type, AxisSide side)
		{
			_parent = parent;
			this.text = text ?? "";
			this.min = min;
			this.max = max;
			axisType = type;
			this.side = side;
			UpdateDirection();
		}

		/// <summary>
		/// Hands an axis made before its graph to the graph that shows it.
		/// </summary>
		internal void Attach(LineGraphBase parent)
		{
			_parent = parent;
			UpdateDirection();
		}

		/// <summary>
		/// The strip beside the plot area that the axis takes up, and the edge of the plot area it
		/// runs along.
		/// </summary>
		internal RectangleF GetBounds(Graphics g, RectangleF area, out float start, out float end, out float edge)
		{
			bool horizontal = AxisDirection.Horizontal == _direction;
			float outward = Outward, depth = GetDepth(g);
			start = horizontal ? area.Left : area.Top;
			end = horizontal ? area.Right : area.Bottom;
			edge = horizontal ? (outward > 0 ? area.Bottom : area.Top) : (outward > 0 ? area.Right : area.Left);
			float outer = edge + outward * depth;
			return horizontal
				? RectangleF.FromLTRB(start, Math.Min(edge, outer), end, Math.Max(edge, outer))
				: RectangleF.FromLTRB(Math.Min(edge, outer), start, Math.Max(edge, outer), end);
		}

		/// <summary>
		/// Draws the axis along its side of the plot area.
		/// </summary>
		internal void DrawBeside(Graphics g, RectangleF area)
		{
			if (!visible)
				return;
			float start, end, edge;
			GetBounds(g, area, out start, out end, out edge);
			Draw(g, start, end, edge, edge + Outward * GetDepth(g));
		}

		/// <summary>
		/// Sets both limits without raising RangeChanged, for drawing a shifted view.
		/// </summary>
		internal void SetRangeQuietly(float min, float max)
		{
			this.min = min;
			this.max = max;
		}

		public LineGraphBase Parent
		{
			get { return _parent; }
		}

		/// <summary>
		/// X axes run across unless the graph turns them upright; Y axes run the other way.
		/// </summary>
		public AxisDirection Direction
		{
			get { return _direction; }
		}

		internal void UpdateDirection()
		{
			bool xVertical = _parent != null && _parent.XAxisVertical;
			_direction = (AxisType.XAxis == axisType) == xVertical ? AxisDirection.Vertical : AxisDirection.Horizontal;
		}

		public AxisSide Side
		{
			get { return side; }
		}

		public AxisType AxisType
		{
			get { return axisType; }
		}

		public float Min
		{
			get { return min; }
			set
			{
				if (value == min)
					return;
				min = value;
				OnRangeChanged();
			}
		}

		public float Max
		{
			get { return max; }
			set
			{
				if (value == max)
					return;
				max = value;
				OnRangeChanged();
			}
		}

		public float Range
		{
			get { return max - min; }
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (value == visible)
					return;
				visible = value;
				Redraw();
				if (VisibleChanged != null)
					VisibleChanged(this, EventArgs.Empty);
			}
		}

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; Redraw(); }
		}

		public string UnitText
		{
			get { return unitText; }
			set { unitText = value ?? ""; Redraw(); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set
			{
				if (value == foreColor)
					return;
				foreColor = value;
				Redraw();
				if (ForeColorChanged != null)
					ForeColorChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Decimals shown in the labels. While <see cref="UsesAutoPrecision"/> is set it follows
		/// the tick spacing instead.
		/// </summary>
		public int Precision
		{
			get { return precision; }
			set
			{
				if (value == precision)
					return;
				precision = value;
				Redraw();
				if (PrecisionChanged != null)
					PrecisionChanged(this, EventArgs.Empty);
			}
		}

		public bool UsesAutoPrecision
		{
			get { return usesAutoPrecision; }
			set
			{
				if (value == usesAutoPrecision)
					return;
				usesAutoPrecision = value;
				Redraw();
				if (PrecisionChanged != null)
					PrecisionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Power of ten the labels are divided by. While <see cref="ExponentIsAuto"/> is set it is
		/// the multiple of three that keeps the largest limit under 10000, e.g. 3 for a limit of
		/// 25000.
		/// </summary>
		public int Exponent
		{
			get
			{
				if (!exponentIsAuto)
					return exponent;
				double largest = Math.Max(Math.Abs(min), Math.Abs(max));
				if (largest == 0 || float.IsNaN(min) || float.IsNaN(max))
					return 0;
				int e = (int)Math.Floor(Math.Log10(largest));
				return e >= 4 || e <= -4 ? 3 * (int)Math.Floor(e / 3.0) : 0;
			}
			set { exponent = value; Redraw(); }
		}

		public bool ExponentIsAuto
		{
			get { return exponentIsAuto; }
			set { exponentIsAuto = value; Redraw(); }
		}

		public IAxisLabelFormatter CustomFormatter
		{
			get { return customFormatter; }
			set { customFormatter = value; Redraw(); }
		}

		/// <summary>
		/// The axis's own group of the graph's permissions, chosen by axis type and side.
		/// </summary>
		public AxisPermissions UserPermissions
		{
			get
			{
				if (_parent == null)
					return new AxisPermissions();
				GraphPermissions p = _parent.UserPermissions;
				if (AxisType.XAxis == axisType)
					return AxisSide.Primary == side ? p.GetXAxis() : p.GetAltXAxis();
				return AxisSide.Primary == side ? p.GetYAxis() : p.GetAltYAxis();
			}
		}

		public PropertiesDialogForm PropertiesDialog
		{
			get
			{
				if (propertiesDialog == null)
					propertiesDialog = new PropertiesDialogForm(new AxisPropertiesEditor(this));
				return propertiesDialog;
			}
		}

		/// <summary>
		/// Keeps a range that has collapsed or turned over usable: equal limits are pulled one
		/// unit apart, swapped limits are put back in order.
		/// </summary>
		public void AdjustForMinRange()
		{
			if (max < min)
			{
				float t = max;
				max = min;
				min = t;
				OnRangeChanged();
			}
			else if (max == min)
			{
				max = min + 1f;
				OnRangeChanged();
			}
		}

		protected virtual void OnRangeChanged()
		{
			Redraw();
			if (RangeChanged != null)
				RangeChanged(this, EventArgs.Empty);
		}

		void Redraw()
		{
			if (_parent != null)
			{
				_parent.DataIsValid = false;
				_parent.Invalidate();
			}
		}

		/// <summary>
		/// Whether larger values lie toward the start (left or top) of the axis: Y axes grow
		/// upward, and in elevation mode X axes grow toward the start as well.
		/// </summary>
		bool IsReversed
		{
			get
			{
				bool elevation = _parent != null && _parent.ElevationMode && AxisType.XAxis == axisType;
				if (AxisDirection.Horizontal == _direction)
					return elevation;
				return AxisType.YAxis == axisType || elevation;
			}
		}

		/// <summary>
		/// Gives the factor and offset that turn a value of this axis into a position between
		/// start and end: position = scale * value + offset.
		/// </summary>
		internal void GetScale(float start, float end, float offset, out float scale, out float shift)
		{
			float lo = min + offset, hi = max + offset;
			float range = hi - lo;
			if (range == 0 || float.IsNaN(range))
				range = 1f;
			scale = (end - start) / range;
			if (IsReversed)
			{
				scale = -scale;
				shift = end - scale * lo;
			}
			else
				shift = start - scale * lo;
		}

		float Position(float value, float start, float end)
		{
			float scale, shift;
			GetScale(start, end, 0f, out scale, out shift);
			return scale * value + shift;
		}

		float ValueAt(float position, float start, float end)
		{
			float scale, shift;
			GetScale(start, end, 0f, out scale, out shift);
			return (position - shift) / scale;
		}

		/// <summary>
		/// +1 when the axis grows outward toward larger coordinates (bottom or right), -1 otherwise.
		/// </summary>
		float Outward
		{
			get
			{
				if (AxisDirection.Horizontal == _direction)
					return (AxisType.XAxis == axisType) ^ (AxisSide.Primary == side) ? -1f : 1f;
				return AxisSide.Primary == side ? -1f : 1f;
			}
		}

		Font LabelFont
		{
			get { return _parent != null ? _parent.Font : Control.DefaultFont; }
		}

		/// <summary>
		/// A matrix that maps (value, depth) to the page: the value runs along the axis between
		/// startAlong and endAlong, and the depth runs outward from axisEdge in units of labelDepth.
		/// </summary>
		public Matrix calcLabelTransform(float startAlong, float endAlong, float axisEdge, float labelDepth)
		{
			float scale, shift;
			GetScale(startAlong, endAlong, 0f, out scale, out shift);
			float depth = Outward * labelDepth;
			if (AxisDirection.Horizontal == _direction)
				return new Matrix(scale, 0f, 0f, depth, shift, axisEdge);
			return new Matrix(0f, scale, depth, 0f, axisEdge, shift);
		}

		/// <summary>
		/// Tick spacing in axis units for an axis length in pixels: the smallest 1, 2 or 5 times a
		/// power of ten that leaves room for a label between ticks.
		/// </summary>
		public float GetDivLength(Graphics g, float length)
		{
			float range = Math.Abs(Range);
			if (range == 0 || float.IsNaN(range) || length <= 0)
				return 1f;
			float room = AxisDirection.Horizontal == _direction
				? g.MeasureString(FormatLabel(-Math.Max(Math.Abs(min), Math.Abs(max)), 2), LabelFont).Width + 10f
				: SingleLineGraph.MeasureLabelDepth(g, LabelFont) * 2f;
			double minStep = range * room / length;
			double power = Math.Pow(10, Math.Floor(Math.Log10(minStep)));
			foreach (double m in new double[] { 1, 2, 5, 10 })
				if (m * power >= minStep)
					return (float)(m * power);
			return (float)(10 * power);
		}

		int LabelPrecision(float step)
		{
			if (!usesAutoPrecision)
				return precision;
			double scaled = step / Math.Pow(10, Exponent);
			return Math.Max(0, (int)-Math.Floor(Math.Log10(scaled) + 1e-6));
		}

		/// <summary>
		/// Label text of a value: through the custom formatter if there is one, otherwise the value
		/// divided by 10^Exponent with the given number of decimals.
		/// </summary>
		public string FormatLabel(float value, int decimals)
		{
			if (customFormatter != null)
				return customFormatter.FormatValue(value, decimals);
			if (_parent != null && _parent.Logarithmic && AxisType.YAxis == axisType)
				return Math.Pow(10, value).ToString("G4");
			return (value / Math.Pow(10, Exponent)).ToString("F" + Math.Min(decimals, 15));
		}

		string Title
		{
			get
			{
				string title = text;
				if (unitText.Length > 0)
					title += (title.Length > 0 ? " " : "") + "(" + unitText + ")";
				if (customFormatter == null && Exponent != 0)
					title += (title.Length > 0 ? " " : "") + "x10^" + Exponent;
				return title;
			}
		}

		/// <summary>
		/// Room the axis needs across its length: ticks, one row of labels and the title.
		/// </summary>
		public virtual float GetDepth(Graphics g)
		{
			if (!visible)
				return 0f;
			float labels;
			if (AxisDirection.Horizontal == _direction)
				labels = SingleLineGraph.MeasureLabelDepth(g, LabelFont);
			else
				labels = Math.Max(g.MeasureString(FormatLabel(min, 3), LabelFont).Width, g.MeasureString(FormatLabel(max, 3), LabelFont).Width);
			float title = Title.Length > 0 ? SingleLineGraph.MeasureLabelDepth(g, LabelFont) + Gap : 0f;
			return TickLength + Gap + labels + title + Gap;
		}

		/// <summary>
		/// Draws the axis line along axisEdge from startAlong to endAlong, ticks and labels on the
		/// outward side, and the title at titleOffset (the outer edge of the room given by
		/// <see cref="GetDepth"/>).
		/// </summary>
		public virtual void Draw(Graphics g, float startAlong, float endAlong, float axisEdge, float titleOffset)
		{
			if (!visible)
				return;
			float length = Math.Abs(endAlong - startAlong);
			float step = GetDivLength(g, length);
			int decimals = LabelPrecision(step);
			float outward = Outward;
			Font font = LabelFont;
			bool horizontal = AxisDirection.Horizontal == _direction;
			using (Pen pen = new Pen(foreColor))
			using (SolidBrush brush = new SolidBrush(foreColor))
			{
				if (horizontal)
					g.DrawLine(pen, startAlong, axisEdge, endAlong, axisEdge);
				else
					g.DrawLine(pen, axisEdge, startAlong, axisEdge, endAlong);

				float lo = Math.Min(min, max), hi = Math.Max(min, max);
				if (step > 0 && !float.IsNaN(lo) && !float.IsNaN(hi))
				{
					for (double v = Math.Ceiling(lo / step) * step; v <= hi + step * 1e-4; v += step)
					{
						float p = Position((float)v, startAlong, endAlong);
						string label = FormatLabel((float)v, decimals);
						RectangleF r = LabelBounds(g, label, p, startAlong, endAlong, axisEdge);
						if (horizontal)
							g.DrawLine(pen, p, axisEdge, p, axisEdge + outward * TickLength);
						else
							g.DrawLine(pen, axisEdge, p, axisEdge + outward * TickLength, p);
						if (!IsBeingEdited((float)v, step))
							g.DrawString(label, font, brush, r.Location);
					}
				}

				string title = Title;
				if (title.Length > 0)
				{
					SizeF size = g.MeasureString(title, font);
					float middle = (startAlong + endAlong) / 2f;
					if (horizontal)
						g.DrawString(title, font, brush, middle - size.Width / 2f, outward > 0 ? titleOffset - size.Height : titleOffset);
					else
					{
						GraphicsState state = g.Save();
						g.TranslateTransform(outward > 0 ? titleOffset - size.Height : titleOffset, middle + size.Width / 2f);
						g.RotateTransform(-90f);
						g.DrawString(title, font, brush, 0f, 0f);
						g.Restore(state);
					}
				}
			}
		}

		/// <summary>
		/// Whether the label of value is the limit the graph's inline editor is over; the editor
		/// draws that text itself.
		/// </summary>
		bool IsBeingEdited(float value, float step)
		{
			if (_parent == null || !_parent.EditorIsActive || _parent.EditingObject != this)
				return false;
			float limit = GraphContextType.AxisMax == _parent.EditingType ? max : min;
			return Math.Abs(value - limit) < step / 2f;
		}

		/// <summary>
		/// Where a label sits: centred on its tick, outside the ticks, and kept within the axis ends.
		/// </summary>
		RectangleF LabelBounds(Graphics g, string label, float position, float startAlong, float endAlong, float axisEdge)
		{
			SizeF size = g.MeasureString(label, LabelFont);
			float outward = Outward;
			float near = axisEdge + outward * (TickLength + Gap);
			if (AxisDirection.Horizontal == _direction)
			{
				float x = Math.Max(Math.Min(startAlong, endAlong), Math.Min(position - size.Width / 2f, Math.Max(startAlong, endAlong) - size.Width));
				return new RectangleF(x, outward > 0 ? near : near - size.Height, size.Width, size.Height);
			}
			float y = Math.Max(Math.Min(startAlong, endAlong) - size.Height / 2f, Math.Min(position - size.Height / 2f, Math.Max(startAlong, endAlong) - size.Height / 2f));
			return new RectangleF(outward > 0 ? near : near - size.Width, y, size.Width, size.Height);
		}

		/// <summary>
		/// Finds what of this axis lies under location. bounds is the plot area the axis borders.
		/// The labels of the two limits give AxisMin or AxisMax with the limit's label box; the rest
		/// of the axis strip gives Axis with the value under the pointer; anything else is Invalid.
		/// </summary>
		public virtual GraphContextType GetContext(Graphics g, RectangleF bounds, Point location, out AxisValue context)
		{
			context = null;
			if (!visible)
				return GraphContextType.Invalid;
			bool horizontal = AxisDirection.Horizontal == _direction;
			float start = horizontal ? bounds.Left : bounds.Top;
			float end = horizontal ? bounds.Right : bounds.Bottom;
			float outward = Outward;
			float edge = horizontal ? (outward > 0 ? bounds.Bottom : bounds.Top) : (outward > 0 ? bounds.Right : bounds.Left);
			float depth = GetDepth(g);
			RectangleF strip = horizontal
				? RectangleF.FromLTRB(start, Math.Min(edge, edge + outward * depth), end, Math.Max(edge, edge + outward * depth))
				: RectangleF.FromLTRB(Math.Min(edge, edge + outward * depth), start, Math.Max(edge, edge + outward * depth), end);

			float step = GetDivLength(g, Math.Abs(end - start));
			int decimals = LabelPrecision(step);
			HorizontalAlignment align = horizontal ? HorizontalAlignment.Center : (outward > 0 ? HorizontalAlignment.Left : HorizontalAlignment.Right);
			RectangleF maxLabel = LabelBounds(g, FormatLabel(max, decimals), Position(max, start, end), start, end, edge);
			RectangleF minLabel = LabelBounds(g, FormatLabel(min, decimals), Position(min, start, end), start, end, edge);
			if (maxLabel.Contains(location))
			{
				context = new AxisValue(maxLabel, align, 1, max, FormatLabel(max, decimals));
				return GraphContextType.AxisMax;
			}
			if (minLabel.Contains(location))
			{
				context = new AxisValue(minLabel, align, 0, min, FormatLabel(min, decimals));
				return GraphContextType.AxisMin;
			}
			strip.Inflate(1f, 1f);
			if (!strip.Contains(location))
				return GraphContextType.Invalid;
			context = new AxisValue();
			context.valueAtPointer = ValueAt(horizontal ? location.X : location.Y, start, end);
			return GraphContextType.Axis;
		}
	}
}
