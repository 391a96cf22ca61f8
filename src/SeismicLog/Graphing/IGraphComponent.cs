namespace SeismicLog.Graphing
{
	/// <summary>
	/// Marks a part that belongs to a graph and is kept with it.
	/// </summary>
	public interface IGraphComponent
	{
	}
}
