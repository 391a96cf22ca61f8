namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// Base of the objects that hold a line's look apart from any one line.
	/// </summary>
	public abstract class GraphLineShapeBase
	{
	}
}
