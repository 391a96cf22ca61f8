/*
 * Binds a view to a settable log and raises ValueTypeChanged, carrying
 * LogValueTypeChangedEventArgs, when the view's value type changes.
 */
namespace SeismicLog {
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    using SeismicLog.Events;
    
    public interface ILogBoundView {
        ILog Log {
            get;
            set;
        }
        
        event EventHandler<LogValueTypeChangedEventArgs> ValueTypeChanged;
    }
}
