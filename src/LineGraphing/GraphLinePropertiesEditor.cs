/*
 * Edits one GraphLine through a settings page. AttachToContainer creates five controls stacked
 * below (x, y) and reports 200 by 135 pixels, InitializeValues copies the line into them, Validate
 * accepts only a non-empty name, and ApplyChanges writes all five values back and always returns
 * true. The other three methods dereference the fields that AttachToContainer creates, so it has
 * to run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SeismicLog.Editing;

namespace LineGraphing
{
	/// <summary>
	/// Properties page of one graph line: its name, line width and which parts are shown.
	/// </summary>
	public class GraphLinePropertiesEditor : IPropertiesEditor
	{
		GraphLine line;
		TextBox nameBox;
		NumericUpDown widthBox;
		CheckBox lineBox, pointsBox, fillBox;

		public GraphLinePropertiesEditor(GraphLine line)
		{
			this.line = line;
		}

		public string Title
		{
			get { return line.Name; }
		}

		public Size AttachToContainer(Control container, int x, int y)
		{
			nameBox = new TextBox { Location = new Point(x, y), Width = 200 };
			widthBox = new NumericUpDown { Location = new Point(x, y + 30), DecimalPlaces = 2, Minimum = 0, Maximum = 20, Increment = 0.25m };
			lineBox = new CheckBox { Location = new Point(x, y + 60), Text = "Line", AutoSize = true };
			pointsBox = new CheckBox { Location = new Point(x, y + 85), Text = "Points", AutoSize = true };
			fillBox = new CheckBox { Location = new Point(x, y + 110), Text = "Fill", AutoSize = true };
			container.Controls.AddRange(new Control[] { nameBox, widthBox, lineBox, pointsBox, fillBox });
			return new Size(200, 135);
		}

		public void InitializeValues(Control container)
		{
			nameBox.Text = line.Name;
			// NumericUpDown throws ArgumentOutOfRangeException when Value is set outside Minimum
			// and Maximum, so a LineWidth below 0 or above 20 fails here.
			widthBox.Value = (decimal)line.LineWidth;
			lineBox.Checked = line.LineVisible;
			pointsBox.Checked = line.PointsVisible;
			fillBox.Checked = line.FillVisible;
		}

		public bool Validate(Control container)
		{
			return nameBox.Text.Length > 0;
		}

		public bool ApplyChanges(Control container)
		{
			line.Name = nameBox.Text;
			line.LineWidth = (float)widthBox.Value;
			line.LineVisible = lineBox.Checked;
			line.PointsVisible = pointsBox.Checked;
			line.FillVisible = fillBox.Checked;
			return true;
		}
	}
}
