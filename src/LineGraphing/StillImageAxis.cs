/*
 * Keeps still-image depths, draws a red dot for each along the axis strip, and resolves pointer
 * hits to the nearest still. SetDepthConversion must be called before SetStills, which does
 * nothing without a conversion. ReconvertStills rebuilds the keys after the conversion changes.
 * GetContext and Draw both map axis values to pixels through CreateTransform, using the bounds
 * from GetBounds.
 */
using LineGraphing;
using Fennoro;
using Fennoro.Components.Graphing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Fennoro.Components;
using SeismicLog;
using System.Drawing.Drawing2D;

namespace LineGraphing {
    public class StillImageAxis : Axis
	{
		/// <summary>
		/// The strip the axis takes beside the plot, as thick as the image track's still strip;
		/// it is also the cross-axis scale of the transform, which cannot be inverted at zero.
		/// </summary>
		private float _depth = 20f;

		/// <summary>
		/// The key is the converted display depth; the value pairs the original depth with every
		/// image recorded at it.
		/// </summary>
		private SortedDictionary<double, KeyValuePair<double, LogImage[]>> _stills;

		private Func<double, DisplayDepth> _conversion;

		public void SetDepthConversion(Func<double, DisplayDepth> conversion)
		{
			_conversion = conversion;
		}

		public void SetStills(IEnumerable<LogImage> stills)
		{
			if (_conversion != null)
			{
				// Images are grouped by raw depth first, then keyed by converted depth.
				// ToDictionary throws if two raw depths convert to the same display depth.
				_stills = new SortedDictionary<double, KeyValuePair<double, LogImage[]>>(stills.GroupBy((LogImage x) => x.Depth).ToDictionary((IGrouping<double, LogImage> x) => _conversion(x.Key).Depth, (IGrouping<double, LogImage> x) => new KeyValuePair<double, LogImage[]>(x.Key, x.ToArray())));
			}
		}

		public void ReconvertStills()
		{
			if (_conversion != null && _stills != null)
			{
				// The new keys are computed from the stored original depth, so repeated calls
				// never apply the conversion on top of an earlier result.
				_stills = new SortedDictionary<double, KeyValuePair<double, LogImage[]>>(_stills.ToDictionary((KeyValuePair<double, KeyValuePair<double, LogImage[]>> x) => _conversion(x.Value.Key).Depth, (KeyValuePair<double, KeyValuePair<double, LogImage[]>> x) => x.Value));
			}
		}

		public LogImage[] GetStillsAt(float position)
		{
			// Only an exact key match succeeds; any other position returns null.
			if (_stills.ContainsKey(position))
			{
				return _stills[position].Value;
			}
			return null;
		}

		public override float GetDepth(Graphics graphics)
		{
			return _depth;
		}

		public override GraphContextType GetContext(Graphics graphics, RectangleF bounds, Point location, out AxisValue context)
		{
			if (_stills != null && _stills.Any())
			{
				GetBounds(bounds, out var start, out var end, out var baseline);
				// The inverse maps the pointer back into axis units, and X then holds the axis
				// value, because the transform puts the value on its first coordinate.
				Matrix transform = CreateTransform(start, end, baseline);
				Matrix inverse = transform.Clone();
				inverse.Invert();
				PointF[] points = new PointF[1] { location };
				inverse.TransformPoints(points);
				float position = points[0].X;
				List<double> keys = _stills.Keys.ToList();
				// A missing value yields the bitwise complement of its insertion index.
				int index = keys.BinarySearch(position);
				double nearest;
				if (index < 0)
				{
					// For keys [10, 20, 30] and position 24, the index is -3, so upper is 2 and
					// lower is 1. Since 30-24=6 is not less than 24-20=4, the result is 20; ties
					// go to the lower key.
					int upper = -index - 1;
					int lower = -index - 2;
					if (lower < 0)
					{
						nearest = keys[upper];
					}
					else if (upper >= keys.Count)
					{
						nearest = keys[lower];
					}
					else
					{
						nearest = ((!(keys[upper] - position < position - keys[lower])) ? keys[lower] : keys[upper]);
					}
				}
				else
				{
					nearest = keys[index];
				}
				PointF[] marker = new PointF[1]
				{
					new PointF((float)nearest, 0f)
				};
				transform.TransformPoints(marker);
				// A hit needs the nearest still's pixel to lie within 12 pixels of the pointer
				// along the axis direction.
				if (Math.Abs((AxisDirection.Horizontal == _direction) ? (marker[0].X - location.X) : (marker[0].Y - location.Y)) <= 12f)
				{
					Console.WriteLine("Hit {0}", nearest);
					context = new AxisValue
					{
						valueAtPointer = (float)nearest
					};
					return GraphContextType.StillImage;
				}
			}
			return base.GetContext(graphics, bounds, location, out context);
		}

		private void GetBounds(RectangleF rect, out float start, out float end, out float baseline)
		{
			if (AxisDirection.Horizontal == _direction)
			{
				start = rect.Left;
				end = rect.Right;
				// The XOR picks the top edge when exactly one of "is an X axis" and "is on the
				// primary side" holds.
				baseline = ((AxisType.XAxis == AxisType) ^ (Side == AxisSide.Primary)) ? rect.Top : rect.Bottom;
			}
			else
			{
				start = rect.Top;
				end = rect.Bottom;
				if (Side == AxisSide.Primary)
				{
					baseline = rect.Left;
				}
				else
				{
					baseline = rect.Right;
				}
			}
		}

		private Matrix CreateTransform(float start, float end, float baseline)
		{
			// This is pixels per axis unit; 200 pixels over a Range of 50 gives 4.
			float scale = (end - start) / (float)Range;
			Matrix result;
			if (AxisDirection.Horizontal == _direction)
			{
				// Elevation mode on a horizontal axis mirrors the scale and anchors Max to the start
				// edge.
				result = new Matrix((_parent.ElevationMode && !_parent.XAxisVertical) ? (0f - scale) : scale, 0f, 0f, 0f - _depth, (!_parent.ElevationMode || _parent.XAxisVertical) ? (start - (float)Min * scale) : ((float)Max * scale + start), baseline);
			}
			else
			{
				// A negative scale anchors Max at the start edge, so values grow toward the start.
				float m = (!_parent.XAxisVertical || _parent.ElevationMode) ? (0f - scale) : scale;
				float dx = (!_parent.XAxisVertical || _parent.ElevationMode) ? ((float)Max * scale + start) : (start - (float)Min * scale);
				// This yields x = cross·_depth + baseline and y = value·m + dx, which swaps the
				// roles for a vertical axis.
				result = new Matrix(0f, m, _depth, 0f, baseline, dx);
			}
			return result;
		}

		public override void Draw(Graphics graphics, float start, float end, float baseline, float extent)
		{
			if (_stills == null || _stills.Count == 0 || !Visible)
			{
				return;
			}
			Matrix transform = CreateTransform(start, end, baseline);
			// Only the along-axis coordinate of each result is used below; the dots sit a third of
			// _depth off the baseline.
			PointF[] positions = _stills.Select((KeyValuePair<double, KeyValuePair<double, LogImage[]>> x) => new PointF((float)x.Key, 0.25f)).ToArray();
			transform.TransformPoints(positions);
			if (AxisDirection.Horizontal == _direction)
			{
				PointF[] horizontalPositions = positions;
				foreach (PointF point in horizontalPositions)
				{
					// Stills whose pixel falls outside the drawn span are skipped.
					if (point.X >= start && point.X <= end)
					{
						graphics.FillEllipse(Brushes.Red, new RectangleF(point.X - 4f, baseline - _depth / 3f - 4f, 8f, 8f));
					}
				}
				// The square is drawn 13 pixels before the start edge, whatever the stills'
				// positions.
				graphics.FillRectangle(Brushes.Red, new RectangleF(start - 13f, baseline - _depth / 3f - 4f, 8f, 8f));
				return;
			}
			PointF[] verticalPositions = positions;
			foreach (PointF point in verticalPositions)
			{
				if (point.Y >= start && point.Y <= end)
				{
					graphics.FillEllipse(Brushes.Red, new RectangleF(baseline + _depth / 3f - 4f, point.Y - 4f, 8f, 8f));
				}
			}
			graphics.FillRectangle(Brushes.Red, new RectangleF(baseline + _depth / 3f - 4f, start - 13f, 8f, 8f));
		}
    }
}
