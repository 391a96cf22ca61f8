namespace LineGraphing
{
	/// <summary>
	/// A surface that runs calls on its own thread and can be asked to repaint.
	/// </summary>
	public interface IInvokableSurface
	{
		object Invoke(System.Delegate method);
		void Invalidate();
	}
}
