/*
 * Exports selected value-type columns of a log either to a file named by a string or to an open
 * StreamWriter, with an optional flag that defaults to false.
 */
namespace SeismicLog {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    
    public interface ILogFileExporter {
        void ExportToFile(String p0, ILog p1, IEnumerable<IValueType> columns, Boolean p3 = false);
        void ExportToStream(StreamWriter p0, ILog p1, IEnumerable<IValueType> columns, Boolean p3 = false);
    }
}
