namespace SeismicLog
{
	/// <summary>
	/// A hit on a graph: where, what kind, and the axis, line and graphs it belongs to.
	/// </summary>
	public interface IGraphContext
	{
		System.Drawing.Point GetLocation();
		Fennoro.Components.Graphing.GraphContextType Type { get; }
		IAxis Axis { get; }
		IGraphLine GetGraphLine();
		ISingleLineGraph GetContextGraph();
		ISingleLineGraph GetSingleLineGraph();
		Fennoro.Components.Graphing.IStackedLineGraphControl GetStackedLineGraph();
		ILineGraph GetLineGraph();
	}
}
