/*
 * Describes one log type: its name, depth column, native unit system, columns, required columns
 * and display types. It also lists the available formats, with a default format and that format's
 * index.
 */
namespace SeismicLog {
	using System;
	using System.Collections.Generic;
	using Fennoro.Log.Data;
	using SeismicLog.Editing;

	public interface ILogTypeInfo {
		LogType LogType { get; }
		String Name { get; }

		ColumnType GetDepthColumn();
		UnitSystem GetNativeUnitSystem();
		IList<ColumnType> GetColumns();
		IList<ColumnType> GetRequiredColumns();
		IList<ColumnDisplayType> GetColumnDisplayTypes();
		Int32 GetDefaultFormatIndex();
		IList<ILogFormat> GetFormats();
		ILogFormat GetDefaultFormat();
	}
}
