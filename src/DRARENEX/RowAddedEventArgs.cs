/*
 * Carries the row that SortedRowStore has just queued when it raises RowAdded; the constructor
 * sets the row once.
 */
using System;
using SeismicLog;

namespace DRARENEX
{
	
	public class RowAddedEventArgs : EventArgs
	{
		private ILogRow row;

		public RowAddedEventArgs(ILogRow row)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			SetRow(row);
		}

		public ILogRow GetRow()
		{
			return row;
		}

		private void SetRow(ILogRow value)
		{
			row = value;
		}
	}
}
