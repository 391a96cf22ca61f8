/*
 * Describes a loaded log: its rows, name, log type with type info and format, and file name and
 * path. A log can carry a secondary log and checks whether it is compatible with another log.
 * Events report added rows, secondary-log changes and changes to a value type's title.
 */
namespace SeismicLog {
    using System;
    using System.Collections.Generic;
    using DRARENEX;
    using Fennoro.Log.Data;
    
    public interface ILog {
        IList<ILogRow> GetRows();
        
        String Name {
            get;
        }
        
        LogType LogType {
            get;
        }
        
        ILogTypeInfo GetTypeInfo();
        
        ILogFormat GetFormat();
        
        String GetValueTypeTitle(IValueType p0);
        
        event EventHandler<ValueTypeEventArgs> ValueTypeTitleChanged;
        
        Boolean IsCompatibleWith(ILog p0);
        
        ILog GetSecondaryLog();
        
        void SetSecondaryLog(ILog p0);
        
        event EventHandler SecondaryLogChanged;
        
        event EventHandler<RowAddedEventArgs> RowAdded;
        
        String InfText {
            get;
        }
        
        String GetFileName();
        
        String FilePath {
            get;
            set;
        }
    }
}
