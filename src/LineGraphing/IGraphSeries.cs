namespace LineGraphing
{
	/// <summary>
	/// A data series held in a graph's line collection.
	/// </summary>
	public interface IGraphSeries
	{
		ISeriesParentGraph ParentGraph { get; }
	}
}
