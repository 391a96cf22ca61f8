/*
 * Typed form of the swap event data, carrying the same item, index and list values; every setter
 * is private, so only the constructor sets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Fennoro.Components.Graphing
{
	public class ListItemsSwappedEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Stores the arguments as given, with no range or null checks.
		/// </summary>
		public ListItemsSwappedEventArgs(T item1, Int32 index1, T item2, Int32 index2, IList<T> list)
		{
			Item1 = item1;
			Index1 = index1;
	
			Item2 = item2;
			Index2 = index2;
	
			List = list;
		}
	
		public T Item1 { get; private set; }
	
		public T Item2 { get; private set; }
	
		public Int32 Index1 { get; private set; }
	
		public Int32 Index2 { get; private set; }
	
		public IList<T> List { get; private set; }
	}
}
