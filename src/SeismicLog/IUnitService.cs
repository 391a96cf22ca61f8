/*
 * Declares three contracts. The unit service reports whether a measurable converts to a unit
 * system and gives Single conversion factors toward a system or a specific unit, plus a display
 * factor per value type. Converters register and unregister with it. A value-type holder
 * subscribes and unsubscribes change handlers per log, and a selector adds a selected value type.
 */
namespace SeismicLog {
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    using SeismicLog.Events;
    
    public interface IUnitService {
        Boolean HasConversion(IMeasurable p0, UnitSystem p1);
        
        Single GetConversionFactor(IMeasurable p0, UnitSystem p1);
        
        Single GetConversionFactor(IMeasurable p0, IUnit p1);
        
        Single GetDisplayFactor(IValueType p0);
        
        void RegisterConverter(IUnitConverter p0);
        
        void UnregisterConverter(IUnitConverter p0);
        
        event EventHandler<FennoroSettingsEventArgs> UnitChanged;
    }
    
    public interface IValueTypeHolder {
        void RequestUpdates(ILog p0, EventHandler<LogValueTypeChangedEventArgs> handler);
        
        void StopUpdates(ILog p0, EventHandler<LogValueTypeChangedEventArgs> handler);
        
        IValueType ValueType {
            get;
        }
        
        void SetValueType(IValueType p0);
    }
    
    public interface IValueTypeSelector : IValueTypeHolder {
        IValueType GetSelectedValueType();
        
        void SetSelectedValueType(IValueType p0);
    }
}
