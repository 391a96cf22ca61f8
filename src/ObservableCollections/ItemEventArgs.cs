namespace ObservableCollections
{
	/// <summary>
	/// Typed form of SeismicLog.ItemEventArgs: the item added to or removed from a list, and its index.
	/// </summary>
	public class ItemEventArgs<T> : SeismicLog.ItemEventArgs
	{
		public ItemEventArgs(T item, int index) : base(item, index, null)
		{
		}

		public T Item
		{
			get { return (T)GetItem(); }
		}
	}
}
