namespace SeismicLog
{
	/// <summary>
	/// An axis as seen from outside the graph: its two limits.
	/// </summary>
	public interface IAxis
	{
		float Min { get; set; }
		float Max { get; set; }
	}
}
