/*
 * Holds the two swapped entries of a non-generic list, each with its index, plus the list itself;
 * the values are set once by a constructor and are only readable afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Fennoro.Components.Graphing
{
	public class ListItemsSwappedEventArgs : EventArgs
	{
		private object _item1;
	
		private object _item2;
	
		private Int32 _index1;
	
		private Int32 _index2;
	
		private IList _list;
	
		/// <summary>
		/// Leaves both items and the list null and sets both indices to -1.
		/// </summary>
		public ListItemsSwappedEventArgs() : this(null, -1, null, -1, null)
		{
		}
		
		public ListItemsSwappedEventArgs(object item1, Int32 index1, object item2, Int32 index2, IList list)
		{
			_item1 = item1;
			_index1 = index1;
	
			_item2 = item2;
			_index2 = index2;
	
			_list = list;
		}
	
		public object Item1 { get { return _item1; } }
	
		public object Item2 { get { return _item2; } }
	
		public Int32 Index1 { get { return _index1; } }
	
		public Int32 Index2 { get { return _index2; } }
	
		public IList List { get { return _list; } }
	}
}
