namespace LineGraphing
{
	/// <summary>
	/// The graph a data series belongs to, as the series sees it.
	/// </summary>
	public interface ISeriesParentGraph
	{
		Fennoro.Components.Graphing.Axis AltYAxis { get; }
	}
}
