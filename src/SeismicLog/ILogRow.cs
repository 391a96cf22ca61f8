/*
 * Defines a log row as a list of Single values that can also be read by ColumnType, and a log
 * format that lists columns and maps each ColumnType to an Int32 index. A row knows its log, its
 * format and an X value.
 */
namespace SeismicLog {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    
    public interface ILogRow : ICollection<Single>, IList<Single>, IEnumerable, IEnumerable<Single> {
        Single GetColumn(ColumnType p0);
        
        /// <summary>
        /// Despite its name, this property returns the row's ILogFormat, not a LogType.
        /// </summary>
        ILogFormat LogType {
            get;
        }
        
        ILog Log {
            get;
        }
        
        Single X {
            get;
        }
    }
    
    public interface ILogFormat {
        LogType LogType {
            get;
        }
        
        ILogTypeInfo General {
            get;
        }
        
        Int32 GetColumnCount();
        
        IDictionary<ColumnType, Int32> GetColumnIndices();
        
        IList<ColumnType> GetColumns();
        
        IList<ColumnType> GetRequiredColumns();
    }
}
