namespace GraphingCore
{
	/// <summary>
	/// A graph that is a control on a form.
	/// </summary>
	public interface IGraphControl
	{
		System.Drawing.Rectangle ClientRectangle { get; }
		void Invalidate();
	}
}
