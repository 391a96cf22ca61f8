/*
 * Describes a measurable quantity read from log rows: it lists required columns, returns a native
 * value from a row, says whether a log offers it, and supplies a unit converter. It carries
 * PrecisionValue parameters per unit, sort and key strings, and an RTF reference. Change handlers
 * subscribe per log, and custom data points can be retrieved from a field log or removed by
 * string.
 */
namespace SeismicLog {
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    using Fennoro.Log.Data.CustomDataSets;
    using SeismicLog.Events;
    using SeismicLog.Numerics;
    
    public interface IValueType : IMeasurable, IComparable<IValueType> {
        Boolean AcqGraphAnchoredAtZero {
            get;
        }
        
        IList<ColumnType> RequiredColumns {
            get;
        }
        
        IDictionary<IUnit, PrecisionValue> UnitParams {
            get;
        }
        
        IUnitConverter GetConverter();
        
        Single GetNativeValue(ILogRow p0);
        
        Boolean IsAvailableForLog(ILog p0);
        
        void RequestUpdatesForLog(ILog p0, EventHandler<LogValueTypeChangedEventArgs> handler);
        
        void StopUpdatesForLog(ILog p0, EventHandler<LogValueTypeChangedEventArgs> handler);
        
        String RtfReference {
            get;
        }
        
        String SortKey {
            get;
        }
        
        String ValueTypeKey {
            get;
        }
        
        IList<CustomColumnPoints> RetrieveCustomData(IFieldLog p0);
        
        String CustomUnitSymbol {
            get;
        }
        
        void RemoveData(String p0);
    }
}
