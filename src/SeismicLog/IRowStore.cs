/*
 * Stores log rows: rows can be added whole or value by value, listed, checked for compatibility
 * with a log, and announced through RowAdded.
 */
namespace SeismicLog
{
	using System;
	using System.Collections.Generic;
	using DRARENEX;
	using Fennoro.Log.Data;
	using SeismicLog.Editing;

	public interface IRowStore
	{
		event EventHandler<RowAddedEventArgs> RowAdded;
		void AddRow(List<Single> newData); 
		void AddValue(Single p0); 
		IList<ILogRow> GetRows(); 
		Boolean IsCompatibleWith(ILog p0);
		ILog GetLog();  
	}
}
