/*
 * Event data pairing a key string with the unit held before a change; both are set once in the
 * constructor and read back through getter methods.
 */
using SeismicLog;

namespace DRARENEX
{
	using System;
	using System.Runtime.CompilerServices;

	public class CustomUnitEntryChangedEventArgs : EventArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetKey()
		{
			return this.text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IUnit GetOldUnit()
		{
			return this.kind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomUnitEntryChangedEventArgs(string text, IUnit kind)
		{
			// Runs before either field is assigned.
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			this.text = text;
			this.kind = kind;
		}

		private string text;

		private IUnit kind;
	}
}
