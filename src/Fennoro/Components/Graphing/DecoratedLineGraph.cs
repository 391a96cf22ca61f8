namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// A single line graph as a pane of a stacked graph.
	/// </summary>
	public class DecoratedLineGraph : SingleLineGraph
	{
	}
}
