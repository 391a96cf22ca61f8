namespace GraphPanes
{
	/// <summary>
	/// A pane of a graph that handles a left click on itself (an image track).
	/// </summary>
	public interface IGraphClickHandler
	{
		void OnGraphClick(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context);
	}
}
