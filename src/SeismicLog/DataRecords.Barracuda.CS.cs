/*
 * Writes logged rows as tab-separated text: header lines built from the unit converters, then one
 * line per row between two positions. The IRowLocator passed at construction turns those positions
 * into row indices. Each data line has one value per converter, in the converters' order, so a
 * header written from the same converters lines up with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace SeismicLog
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;

    public class FieldLogExporter : ILogDataWriter
    {
        // Generate some CSV files from the recording logs

        private readonly IRowLocator dataRecords;

        public FieldLogExporter(IRowLocator dataRecords)
        {
            // The locator is needed by both row writers whenever a from or to position is given.
            if (dataRecords == null) { throw new ArgumentNullException(); }
            this.dataRecords = dataRecords;
        }

        public void WriteHeader(StreamWriter stream, IEnumerable<IUnitConverter> converters)
        {
            var conv = from c in converters select $"{c.ValueType.Name} ({c.CurrentUnit.Symbol})";
            // The substitutions run on the whole joined line, so a 'Bar' anywhere in a type name
            // or symbol also becomes 'Psi'.
            stream.WriteLine(string.Join("\t", conv.ToArray()).Replace('μ','u').Replace("Bar","Psi"));
        }

        public void WritePreamble(StreamWriter stream, IEnumerable<IUnitConverter> converters, ILog log)
        {
            // Same layout as WriteHeader, but each column is titled by the log rather than by the
            // value type's Name.
            var conv = from c in converters select $"{log.GetValueTypeTitle(c.ValueType)} ({c.CurrentUnit.Symbol})";
            stream.WriteLine(string.Join("\t", conv.ToArray()).Replace('μ','u').Replace("Bar","Psi"));
        }

        public void WriteRange(StreamWriter stream, ILog log, float from, float to, IEnumerable<IUnitConverter> converters)
        {
            // Uses the machine's current culture, so decimal separators follow local settings.
            WriteRange(stream, log, from, to, converters, CultureInfo.CurrentCulture);
        }

        public void WriteRange(StreamWriter stream, ILog log, float from, float to, IEnumerable<IUnitConverter> converters, IFormatProvider formatProvider)
        {
            if (stream == null) { throw new ArgumentNullException(nameof(stream)); }
            // With no rows, nothing is written and the stream is not flushed.
            IList<ILogRow> data = log.GetRowsFilledForwards();
            if (data.Count == 0) { return; }
            int start = 0;
            int stop = data.Count - 1;
            // NaN leaves that end open. For example, from = NaN and to = 120 writes rows 0 through
            // the index found for 120.
            if (!float.IsNaN(from))
            {
                start = dataRecords.FindRowIndex(data, from);
            }
            if (!float.IsNaN(to))
            {
                stop = dataRecords.FindRowIndex(data, to);
            }
            // Both ends are inclusive; if start is past stop, no lines are written.
            for (int i = start; i <= stop; i++)
            {
                var row = data[i];
                stream.WriteLine(string.Join("\t", from c in converters select MeasurementFormatter.FormatRowValue(c, row, formatProvider)));
            }
            stream.Flush();
        }

        public void WriteRows(StreamWriter stream, ILog log, float from, float to, IEnumerable<IUnitConverter> converters, IFormatProvider formatProvider, bool GasColumns)
        {
            if (stream == null) { throw new ArgumentNullException(nameof(stream)); }
            IList<ILogRow> data = log.GetRowsFilledForwards();
            if (data.Count == 0) { return; }
            int start = 0;
            int stop = data.Count - 1;
            if (!float.IsNaN(from))
            {
                start = dataRecords.FindRowIndex(data, from);
            }
            if (!float.IsNaN(to))
            {
                stop = dataRecords.FindRowIndex(data, to);
            }

            // The eight gas column keys used to split converters into two groups.
            var GasValueTypeKeys = new string[] { FieldLog.COLUMN_HC_A, FieldLog.COLUMN_HC_B, FieldLog.COLUMN_HC_C, FieldLog.COLUMN_HC_D, FieldLog.COLUMN_HC_E, FieldLog.COLUMN_HC_F, FieldLog.COLUMN_HC_G, FieldLog.COLUMN_HC_H };
            for (int i = start; i <= stop; i++)
            {
                var row = data[i];
                // GasColumns = true keeps only converters whose key is one of the eight; false
                // keeps only the rest.
                stream.WriteLine(string.Join("\t", from c in converters where GasValueTypeKeys.Contains(c.ValueType.ValueTypeKey) == GasColumns select MeasurementFormatter.FormatRowValue(c, row, formatProvider)));
            }
            stream.Flush();
        }

    }
}
