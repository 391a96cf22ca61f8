/*
 * Keeps unit preferences: a settable default unit system, units specified per UnitType or per
 * ColumnType, and a collection of custom units. Three events report changes to the default system,
 * to a type-specified unit and to a column-specified unit.
 */
namespace SeismicLog {
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using DRARENEX;
    using Fennoro.Log.Data;
    
    public interface IUnitSettings {
        UnitSystem DefaultUnitType {
            get;
            set;
        }
        
        event EventHandler<UnitSystemChange> DefaultUnitTypeChanged;
        
        event EventHandler<UnitTypeChange> DefaultTypeSpecifiedUnitChanged;
        
        event EventHandler<ColumnUnitChange> DefaultColumnSpecifiedUnitChanged;
        
        ICustomUnitCollection CustomUnits {
            get;
        }
        
        IUnit GetUnit(IMeasurable p0);
        
        void SpecifyUnit(UnitType p0, IUnit p1);
        
        Boolean HasSpecifiedUnit(IMeasurable p0);
        
        IUnit GetSpecifiedUnit(IMeasurable p0);
        
        void SpecifyUnit(ColumnType p0, IUnit p1);
        
        Boolean HasSpecifiedUnit(ColumnType p0);
    }
}
