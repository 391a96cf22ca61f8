/*
 * Describes anything with a unit: its name, unit type, English and metric units, a unit handler
 * key, and a default unit picked per unit system.
 */
namespace SeismicLog {
    using System;
    using Fennoro.Log.Data;
    
    public interface IMeasurable {
        String Name {
            get;
        }
        
        UnitType UnitType {
            get;
        }
        
        IUnit EnglishUnit {
            get;
        }
        
        IUnit MetricUnit {
            get;
        }
        
        String UnitHandlerKey {
            get;
        }
        
        IUnit GetDefaultUnit(UnitSystem p0);
    }
}
