/*
 * Declares a formatter that turns a double into text from an Int32 and a format provider and
 * reports its decimal places. It also declares a range writer that writes a header, a range, or
 * rows between two Single bounds.
 */
namespace SeismicLog {
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.ServiceModel;
    using System.Windows.Forms;
    using SeismicLog.Editing;
    using Fennoro.Log.Data;
    using Fennoro.Log.Data.CustomDataSets;
    
    public interface IValueFormatter {
        String Format(Double p0, Int32 p1, IFormatProvider p2);
        
        Int32 GetDecimalPlaces();
    }
    
    public interface IRangeWriter {
        void WriteHeader(StreamWriter p0);
        void WriteRange(StreamWriter p0, Single p1, Single p2);
        void WriteRows(StreamWriter p0, Single p1, Single p2, Boolean p3);
    }
}
