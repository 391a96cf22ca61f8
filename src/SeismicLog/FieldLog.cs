using System;
using System.Collections.Generic;
using System.Linq;
using DRARENEX;
using Fennoro.Log;
using Fennoro.Log.Data;

namespace SeismicLog
{
    /// <summary>
    /// A log recorded in the field: its rows are kept sorted by depth in a row store, and the
    /// format is fixed when the log is made.
    /// </summary>
    public class FieldLog : LogFileBase
    {
        /// <summary>
        /// Value-type keys of the gas columns, which the text export writes apart from the others.
        /// </summary>
        public const string COLUMN_HC_A = "HC_A";
        public const string COLUMN_HC_B = "HC_B";
        public const string COLUMN_HC_C = "HC_C";
        public const string COLUMN_HC_D = "HC_D";
        public const string COLUMN_HC_E = "HC_E";
        public const string COLUMN_HC_F = "HC_F";
        public const string COLUMN_HC_G = "HC_G";
        public const string COLUMN_HC_H = "HC_H";

        public FieldLog(string name, ILogFormat format)
            : base(log => new SortedRowStore(new NearestRowLocator()).AttachLog(log))
        {
            Name = name;
            SetDefinition(format);
        }

        /// <summary>
        /// One value per column of the format; a row with a NaN depth is refused.
        /// </summary>
        public void AddRow(List<float> values)
        {
            dataTable.AddRow(values);
        }
    }

    public static class FieldLogExtensions
    {
        /// <summary>
        /// The rows sorted by depth, with each NaN replaced by the last value before it in the same
        /// column; a column that starts with NaN keeps NaN until its first value.
        /// </summary>
        public static IList<ILogRow> GetRowsFilledForwards(this ILog log)
        {
            IList<ILogRow> rows = log.GetRows();
            var filled = new List<ILogRow>(rows.Count);
            float[] last = null;
            foreach (ILogRow row in rows)
            {
                float[] values = row.ToArray();
                for (int i = 0; last != null && i < values.Length; i++)
                {
                    if (float.IsNaN(values[i]))
                    {
                        values[i] = last[i];
                    }
                }
                last = values;
                filled.Add(new LogDataRow(Array.AsReadOnly(values), row.Log));
            }
            return filled.AsReadOnly();
        }
    }

    public static class MeasurementFormatter
    {
        /// <summary>
        /// The row's value of the converter's value type, converted from the native unit system
        /// into the converter's unit and formatted by it.
        /// </summary>
        public static string FormatRowValue(IUnitConverter converter, ILogRow row, IFormatProvider formatProvider)
        {
            return converter.FormatConvertedValue(converter.ConvertFromNative(converter.ValueType.GetNativeValue(row)), formatProvider);
        }
    }
}
