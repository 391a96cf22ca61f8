namespace GraphPanes
{
	/// <summary>
	/// A pane of a graph that wants to hear when a mouse button is released over it.
	/// </summary>
	public interface IGraphMouseUpHandler
	{
		void OnGraphMouseUp(System.Windows.Forms.MouseEventArgs e);
	}
}
