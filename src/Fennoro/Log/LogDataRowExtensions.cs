/*
 * Helpers for log rows: one averages several rows column by column into a new LogDataRow, and the
 * other turns a locator's row index into the row itself, giving null when the index is negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeismicLog;

namespace Fennoro.Log
{
    public static class LogDataRowExtensions
    {
        public static ILogRow AverageRow(this IEnumerable<ILogRow> rows)
        {
            // The first row fixes the column count and owning log; no rows throws
            // InvalidOperationException. For example, [1,2] and [3,4] give [2,3].
            var first = rows.First();
            return new Fennoro.Log.Data.LogDataRow(
                Enumerable.Range(0, first.Count).Select(ind => rows.Average(row => row[ind])).ToList().AsReadOnly(), first.Log);
        }
    }

    public static class RowLocatorExtensions
    {
        public static ILogRow FindRow(this IRowLocator locator, IList<ILogRow> table, float x)
        {
            int index = locator.FindRowIndex(table, x);
            // A negative index means no matching row.
            if (index < 0)
            {
                return null;
            }
            return table[index];
        }
    }
}
