/*
 * Writes log data as text to a StreamWriter in stages. These are a preamble that also takes the
 * log, a header, and then a range or rows of a log between two float bounds. Each stage receives a
 * sequence of unit converters.
 */
namespace SeismicLog {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    using Fennoro.Log.Data.CustomDataSets;
    using SeismicLog.Editing;
    
    public interface ILogDataWriter {
        void WritePreamble(StreamWriter p0, IEnumerable<IUnitConverter> converters, ILog p2);
        void WriteHeader(StreamWriter p0, IEnumerable<IUnitConverter> converters);
        void WriteRange(StreamWriter p0, ILog p1, float p2, float p3, IEnumerable<IUnitConverter> converters);
        /// <summary>
        /// Overload of WriteRange that also takes an IFormatProvider.
        /// </summary>
        void WriteRange(StreamWriter p0, ILog p1, float p2, float p3, IEnumerable<IUnitConverter> converters, IFormatProvider p5);
        void WriteRows(StreamWriter p0, ILog p1, float p2, float p3, IEnumerable<IUnitConverter> converters, IFormatProvider p5, Boolean p6);
    }
}
