/*
 * Partial log layout element mapping each column type to its definition.
 */
using Fennoro.Log.Data;
using System.Collections.Generic;

namespace SeismicLog.Layout
{
	public partial class LogColumnSet : LogElement
	{
		/// <summary>
		/// Dictionary keys allow one definition per type; only this class can reassign it.
		/// </summary>
		public IDictionary<ColumnType, ColumnDefinition> Columns { get; private set; }
	}
}
