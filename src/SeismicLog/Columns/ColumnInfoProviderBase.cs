using System.Collections.Generic;
using Fennoro.Log.Data;

namespace SeismicLog.Columns {
	/// <summary>
	/// Holds the column catalogue that a provider builds once, keyed by column type.
	/// </summary>
	public abstract class ColumnInfoProviderBase : IColumnInfoProvider {
		private IDictionary<ColumnType, IColumnInfo> columnInfos;

		public IDictionary<ColumnType, IColumnInfo> GetColumnInfos() {
			return columnInfos;
		}

		protected void SetColumnInfos(IDictionary<ColumnType, IColumnInfo> value) {
			columnInfos = value;
		}
	}
}
