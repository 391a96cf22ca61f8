/*
 * Edits one axis's limits and visibility through controls placed on a container. AttachToContainer
 * must run first, since it creates the text boxes and check box that InitializeValues, Validate
 * and ApplyChanges all read. The values are then loaded from the axis, checked, and written back
 * to it.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SeismicLog.Editing;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// Properties page of one axis: its limits and whether it is shown.
	/// </summary>
	public class AxisPropertiesEditor : IPropertiesEditor
	{
		Axis axis;
		TextBox minBox, maxBox;
		CheckBox visibleBox;

		public AxisPropertiesEditor(Axis axis)
		{
			this.axis = axis;
		}

		public string Title
		{
			get { return axis.Text; }
		}

		public Size AttachToContainer(Control container, int x, int y)
		{
			minBox = new TextBox { Location = new Point(x, y), Width = 120 };
			maxBox = new TextBox { Location = new Point(x, y + 30), Width = 120 };
			visibleBox = new CheckBox { Location = new Point(x, y + 60), Text = axis.Text, AutoSize = true };
			container.Controls.AddRange(new Control[] { minBox, maxBox, visibleBox });
			return new Size(120, 85);
		}

		public void InitializeValues(Control container)
		{
			minBox.Text = axis.Min.ToString(CultureInfo.CurrentCulture);
			maxBox.Text = axis.Max.ToString(CultureInfo.CurrentCulture);
			visibleBox.Checked = axis.Visible;
		}

		public bool Validate(Control container)
		{
			float min, max;
			// Both limits must parse as floats, and the minimum must be strictly below the
			// maximum, so 5 and 5 fails.
			return float.TryParse(minBox.Text, out min) && float.TryParse(maxBox.Text, out max) && min < max;
		}

		public bool ApplyChanges(Control container)
		{
			// float.Parse throws on text that Validate would reject, so this call relies on a
			// passing Validate first.
			axis.Min = float.Parse(minBox.Text);
			axis.Max = float.Parse(maxBox.Text);
			axis.Visible = visibleBox.Checked;
			return true;
		}
	}
}
