/*
 * Edits a graph's grid visibility and X-axis orientation through two check boxes on a container.
 * AttachToContainer creates the boxes, so it must run before InitializeValues copies the graph's
 * settings in and before ApplyChanges writes them back.
 */
using System.Drawing;
using System.Windows.Forms;
using SeismicLog.Editing;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// Properties page of one graph: its grid and the orientation of its X axis.
	/// </summary>
	public class GraphPropertiesEditor : IPropertiesEditor
	{
		SingleLineGraph graph;
		CheckBox gridBox, verticalBox;

		public GraphPropertiesEditor(SingleLineGraph graph)
		{
			this.graph = graph;
		}

		public string Title
		{
			get { return graph.Text; }
		}

		public Size AttachToContainer(Control container, int x, int y)
		{
			gridBox = new CheckBox { Location = new Point(x, y), Text = "Grid", AutoSize = true };
			verticalBox = new CheckBox { Location = new Point(x, y + 25), Text = "X axis vertical", AutoSize = true };
			container.Controls.AddRange(new Control[] { gridBox, verticalBox });
			return new Size(150, 50);
		}

		public void InitializeValues(Control container)
		{
			gridBox.Checked = graph.GridVisible;
			verticalBox.Checked = graph.XAxisVertical;
		}

		public bool Validate(Control container)
		{
			// Check boxes can hold no invalid state, so any input passes.
			return true;
		}

		public bool ApplyChanges(Control container)
		{
			graph.GridVisible = gridBox.Checked;
			graph.XAxisVertical = verticalBox.Checked;
			return true;
		}
	}
}
