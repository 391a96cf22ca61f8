namespace SeismicLog
{
	/// <summary>
	/// A line of a graph as seen from a graph context.
	/// </summary>
	public interface IGraphLine
	{
		string Name { get; set; }
		bool Visible { get; set; }
	}
}
