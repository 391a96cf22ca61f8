/*
 * Holds one item, its index and the sequence it came from as event data; both constructors store
 * these three values, and the getters return them unchanged.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace SeismicLog {

	public class ItemEventArgs : EventArgs
	{
		private object item;

		/// <summary>
		/// Stored exactly as passed, with no check against items; the parameterless constructor
		/// sets it to -1.
		/// </summary>
		private int index;

		private IEnumerable items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemEventArgs() : this(null, -1, null)
		{
			// The chained constructor has already made this same call, so the parameterless form
			// runs it twice.
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemEventArgs(object item, int index, IEnumerable items)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			this.item = item;
			this.index = index;
			this.items = items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public object GetItem()
		{
			return item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetIndex()
		{
			return index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public IEnumerable GetItems()
		{
			return items;
		}
	}
}
