namespace SeismicLog.Graphing
{
	/// <summary>
	/// The line collection of a graph: the graph that owns it, and a way to add a new line.
	/// </summary>
	public interface ISeriesCollection
	{
		LineGraphing.ISeriesParentGraph Parent { get; }
		LineGraphing.IGraphSeries Add();
	}
}
