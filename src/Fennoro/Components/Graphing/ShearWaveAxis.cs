/*
 * Draws text labels stacked along a graph axis and reports the room they need. Draw maps each
 * label index through the label transform to a vertical position; GetDepth sizes the axis from the
 * widest label.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Fennoro.Components.Graphing
{
	public class ShearWaveAxis : Axis
	{
		private string[] labels;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShearWaveAxis(SingleLineGraph parent, AxisType type, AxisSide side) : base(parent, "", 0.0f, 10.0f, type, side)
		{
		}

		public string[] Labels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.labels;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.labels = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, float startAlong, float endAlong, float axisEdge, float titleOffset)
		{
			float labelDepth = SingleLineGraph.MeasureLabelDepth(g, this.Parent.Font);
			using (Matrix matrix = this.calcLabelTransform(startAlong, endAlong, axisEdge, labelDepth))
			{
				if (this.Labels != null && this.Labels.Length != 0)
				{
					// Label i gets coordinate 0.5 - i before the transform, so three labels sit at
					// 0.5, -0.5 and -1.5, one unit apart; only the transformed Y is used.
					PointF[] positions = Enumerable.Range(-1, this.Labels.Length)
						.Select(x => new PointF(x * -1 - 0.5f, x * -1 - 0.5f)).ToArray();
					matrix.TransformPoints(positions);
					for (int i = 0; i < this.Labels.Length; i++)
					{
						SizeF size = g.MeasureString(this.Labels[i], this.Parent.Font);
						if (this.Side == AxisSide.Primary)
						{
							// On the primary side, text ends 2 pixels before axisEdge and is
							// centred vertically on its position.
							g.DrawString(this.Labels[i], this.Parent.Font, Brushes.Black, axisEdge - size.Width - 2f, positions[i].Y - size.Height / 2f, null);
						}
						else
						{
							g.DrawString(this.Labels[i], this.Parent.Font, Brushes.Black, axisEdge + 2f, positions[i].Y - size.Height / 2f, null);
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override float GetDepth(Graphics g)
		{
			if (this.Labels == null || this.Labels.Count() == 0)
			{
				// With no labels the axis takes no space, even if the base depth is larger.
				return 0f;
			}
			// Widest label plus 8 pixels of padding, but never less than the base depth.
			return Math.Max(base.GetDepth(g), this.Labels.Select(x => g.MeasureString(x, this.Parent.Font).Width).Max() + 8f);
		}
	}
}
