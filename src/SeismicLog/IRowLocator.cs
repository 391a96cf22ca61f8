/*
 * Finds the index of a row within a row list, given a Single value.
 */
namespace SeismicLog {
	using System;
	using System.Collections.Generic;
	using SeismicLog.Editing;
	
	public interface IRowLocator {
		Int32 FindRowIndex(IList<ILogRow> table, Single p1);
	}
}
