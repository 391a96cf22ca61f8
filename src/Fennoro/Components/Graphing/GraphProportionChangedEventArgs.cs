using System;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// The share of the stack a graph takes changed.
	/// </summary>
	public class GraphProportionChangedEventArgs : EventArgs
	{
		public GraphProportionChangedEventArgs(int index, float proportion)
		{
			Index = index;
			Proportion = proportion;
		}

		public int Index { get; private set; }

		public float Proportion { get; private set; }
	}
}
