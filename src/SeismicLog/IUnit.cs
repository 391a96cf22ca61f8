/*
 * Describes a unit: its type, symbol, unit system, a factor, and a conversion factor to another
 * unit.
 */
namespace SeismicLog {
    using System;
    using System.Drawing.Imaging;
    using Fennoro.Log.Data;
    
    public interface IUnit {
        UnitType UnitType {
            get;
        }
        
        String Symbol {
            get;
        }
        
        Double GetFactor();
        
        UnitSystem GetUnitSystem();
        
        Double GetConversionFactor(IUnit p0);
    }
}
