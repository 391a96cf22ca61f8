/*
 * Writes a log's header and ranges of rows through an injected ILogDataWriter, passing it one unit
 * converter per log column and the invariant culture. The first write builds the converters. They
 * follow the order of the log format's columns and are set to the log's native unit system and to
 * each value type's default unit in that system. Every later write reuses them. AttachLog must be
 * called once before any write, because building the converters reads the log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using System.Windows.Forms;
using SeismicLog;
using SeismicLog.Columns;

namespace DRARENEX
{
    public class LogRangeWriter : IRangeWriter
    {
        private readonly ILogDataWriter formatter;
        private readonly ColumnInfoProviderBase columnRegistry;
        /// <summary>
        /// Null until the first write; afterwards a read-only list whose entry i serves column i of
        /// the log format.
        /// </summary>
        private IList<IUnitConverter> converters;
        private ILog log;

        public LogRangeWriter(ILogDataWriter formatter, ColumnInfoProviderBase columnRegistry)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (formatter == null || columnRegistry == null)
                throw new ArgumentNullException();
            this.formatter = formatter;
            this.columnRegistry = columnRegistry;
        }

        /// <summary>
        /// Returns this for chaining; a second call throws even when it passes the same log.
        /// </summary>
        public LogRangeWriter AttachLog(ILog log)
        {
            if (this.log != null)
                throw new InvalidOperationException();
            if (log == null)
                throw new ArgumentNullException(nameof(log));
            this.log = log;
            return this;
        }

        public void WriteHeader(StreamWriter writer)
        {
            if (converters == null)
                CreateConverters();
            formatter.WriteHeader(writer, converters);
        }

        public void WriteRange(StreamWriter writer, float from, float to)
        {
            if (converters == null)
                CreateConverters();
            // Invariant culture keeps number formatting independent of the user's locale.
            formatter.WriteRange(writer, log, from, to, converters, CultureInfo.InvariantCulture);
        }

        public void WriteRows(StreamWriter writer, float from, float to, bool option)
        {
            if (converters == null)
                CreateConverters();
            formatter.WriteRows(writer, log, from, to, converters, CultureInfo.InvariantCulture, option);
        }

        private void CreateConverters()
        {
            UnitSystem unitSystem = log.GetTypeInfo().GetNativeUnitSystem();
            IEnumerable<ColumnType> columnTypes = log.GetFormat().GetColumns();
            converters = columnTypes.Select(type => GetConverter(type)).ToList().AsReadOnly();

            foreach (IUnitConverter converter in converters)
            {
                converter.NativeUnitSystem = unitSystem;
                converter.CurrentUnit = converter.ValueType.GetDefaultUnit(unitSystem);
            }
        }

        private IUnitConverter GetConverter(ColumnType type)
        {
            return columnRegistry.GetColumnInfos()[type].GetConverter();
        }
    }
}
