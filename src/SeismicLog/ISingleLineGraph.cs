namespace SeismicLog
{
	/// <summary>
	/// One graph pane; inside a stack its parent is the stacked graph.
	/// </summary>
	public interface ISingleLineGraph : ILineGraph
	{
		System.Windows.Forms.Control Parent { get; }
	}
}
