namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// The settings a stacked graph shares with the graphs in it.
	/// </summary>
	public interface IGraphSurface
	{
		bool ElevationMode { get; set; }
		bool Logarithmic { get; set; }
		bool XAxisVertical { get; set; }
		void Invalidate();
	}
}
