using Fennoro.Components.Graphing;

namespace SeismicLog.Graphing
{
	/// <summary>
	/// Display settings of one axis that can be taken from it or put onto it.
	/// </summary>
	public interface IAxisSettings
	{
		void AttachToAxis(Axis axis, bool captureSettings);

		void DetachFromAxis();
	}
}
