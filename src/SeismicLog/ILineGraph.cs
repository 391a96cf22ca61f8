namespace SeismicLog
{
	/// <summary>
	/// A graph control that plots lines, single or stacked.
	/// </summary>
	public interface ILineGraph
	{
		bool ElevationMode { get; set; }
		bool Logarithmic { get; set; }
	}
}
