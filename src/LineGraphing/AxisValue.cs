using System.Drawing;
using System.Windows.Forms;

namespace LineGraphing
{
	/// <summary>
	/// What an axis hit test found: the label rectangle and its alignment, and the axis value
	/// under the pointer (NaN when there is none).
	/// </summary>
	public class AxisValue
	{
		public RectangleF labelBounds;
		public HorizontalAlignment labelAlignment;
		public int labelIndex;
		public float valueAtPointer = float.NaN;
		public string label;

		public AxisValue()
		{
		}

		public AxisValue(RectangleF bounds, HorizontalAlignment alignment, int index, float value, string text)
		{
			labelBounds = bounds;
			labelAlignment = alignment;
			labelIndex = index;
			valueAtPointer = value;
			label = text;
		}
	}
}
