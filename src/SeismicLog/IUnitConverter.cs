/*
 * Converts a value type's numbers between its native unit system and a current unit, both
 * settable. It formats converted values with a format provider and reports property changes
 * through INotifyPropertyChanged.
 */
namespace SeismicLog {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Fennoro.Log.Data;
    
    public interface IUnitConverter : INotifyPropertyChanged {
        IValueType ValueType {
            get;
        }
        
        UnitSystem NativeUnitSystem {
            get;
            set;
        }
        
        IUnit CurrentUnit {
            get;
            set;
        }
        
        Double ConvertFromNative(Double p0);
        
        Double ConvertToNative(Double p0);
        
        String FormatConvertedValue(Double p0, IFormatProvider p1);
    }
}
