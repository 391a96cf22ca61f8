/*
 * Exposes two user-scoped settings through the indexer of FennoroAppSettingsBase: an optional
 * default UnitSystem and a string-to-string map of custom units, both defaulting to null.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Fennoro.Log.Data
{
    public class UnitSettingsCore : FennoroAppSettingsBase, IUnitSettingsCore
    {
        [UserScopedSetting]
        [DefaultSettingValue(null)]
        public UnitSystem? DefaultUnitType
        {
            get
            {
                // Casting to the nullable type lets an unset value come back as null instead of
                // throwing.
                return (UnitSystem?)this["DefaultUnitType"];
            }
            set
            {
                this["DefaultUnitType"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue(null)]
        public Dictionary<string, string> CustomUnits
        {
            get
            {
                return (Dictionary<string, string>)this["CustomUnits"];
            }
            set
            {
                this["CustomUnits"] = value;
            }
        }

        public UnitSettingsCore()
        { }
    }
}
