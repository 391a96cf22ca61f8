/*
 * Keeps a set of registered unit converters in step with the user's unit settings, and answers
 * conversion and display-factor queries against those settings. The constructor subscribes to five
 * settings events. Each handler wraps its change in a private FennoroSettingsEventArgs subclass
 * that can say, for any value type, whether its unit changed and what the old unit was.
 * OnUnitChanged then walks the registered converters, pushes the new unit into each one the args
 * report as changed, and only afterwards raises UnitChanged.
 */
using Fennoro.Log.Data;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SeismicLog;
using SeismicLog.Numerics;

namespace DRARENEX
{
    public class TelemetryUnitManager : IUnitService
    {
        public event EventHandler<FennoroSettingsEventArgs> UnitChanged;

        /// <summary>
        /// Converters that OnUnitChanged updates; RegisterConverter keeps out duplicates.
        /// </summary>
        private List<IUnitConverter> registeredTelemetry;

        private readonly IUnitSettings unitSettings;

        public TelemetryUnitManager(IUnitSettings settings)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();

            registeredTelemetry = new List<IUnitConverter>();
            unitSettings = settings;

            // Both specified-unit events go to the two OnSpecifiedUnitChanged overloads, which are
            // picked by the event's argument type.
            unitSettings.DefaultUnitTypeChanged += OnDefaultUnitTypeChanged;
            unitSettings.CustomUnits.Clearing += OnCustomUnitsClearing;
            unitSettings.CustomUnits.EntryChanged += OnCustomUnitEntryChanged;
            unitSettings.DefaultTypeSpecifiedUnitChanged += OnSpecifiedUnitChanged;
            unitSettings.DefaultColumnSpecifiedUnitChanged += OnSpecifiedUnitChanged;
        }

        /// <summary>
        /// True when the unit the settings pick for this value type is not that type's default unit
        /// in the given system, compared with ==.
        /// </summary>
        public bool HasConversion(IMeasurable valueType, UnitSystem unitSystem)
        {
            return !(unitSettings.GetUnit(valueType) == valueType.GetDefaultUnit(unitSystem));
        }

        /// <summary>
        /// Treats the given system's default unit as the source unit and converts it into the unit
        /// the settings currently pick.
        /// </summary>
        public float GetConversionFactor(IMeasurable valueType, UnitSystem unitSystem)
        {
            return GetConversionFactor(valueType, valueType.GetDefaultUnit(unitSystem));
        }

        public float GetConversionFactor(IMeasurable valueType, IUnit sourceUnit)
        {
            // The factor goes from sourceUnit to the settings' unit for this value type, narrowed
            // from the source's return type to float.
            return (float)sourceUnit.GetConversionFactor(unitSettings.GetUnit(valueType));
        }

        /// <summary>
        /// Looks up the parameter stored for the currently selected unit. It returns that
        /// parameter's value when it is a number, falls back to an increment derived from its
        /// precision when the value is NaN, and returns 10 when no parameter exists for the unit.
        /// </summary>
        public float GetDisplayFactor(IValueType valueType)
        {
            var currentUnitSelection = unitSettings.GetUnit(valueType);
            PrecisionValue unitParam = null;

            if (valueType.UnitParams.TryGetValue(currentUnitSelection, out unitParam))
            {
                if (!double.IsNaN(unitParam.GetValue()))
                {
                    return (float)unitParam.GetValue();
                }
                return PrecisionToIncrement(unitParam.Precision);
            }
            return 10;
        }

        /// <summary>
        /// Gives the converter its starting unit before adding it, so it is current even before any
        /// change event fires.
        /// </summary>
        public void RegisterConverter(IUnitConverter telemetry)
        {
            // A converter that is already registered is ignored, so OnUnitChanged never updates it
            // twice.
            if (registeredTelemetry.Contains(telemetry))
            {
                return;
            }

            IUnit unit;
            // A custom unit stored under the value type's UnitHandlerKey wins; otherwise the
            // settings' normal unit lookup is used.
            if (!((IDictionary<string, IUnit>)unitSettings.CustomUnits).TryGetValue(telemetry.ValueType.UnitHandlerKey, out unit))
            {
                unit = unitSettings.GetUnit(telemetry.ValueType);
            }

            telemetry.CurrentUnit = unit;
            registeredTelemetry.Add(telemetry);
        }

        public void UnregisterConverter(IUnitConverter telemetry)
        {
            registeredTelemetry.Remove(telemetry);
        }

        /// <summary>
        /// Negative precision is clamped to 0. For example, precision 0 gives 100, precision 2
        /// gives 100 × 10^-2 = 1, and precision 3 gives 0.1.
        /// </summary>
        private float PrecisionToIncrement(int precision)
        {
            precision = Math.Max(precision, 0);
            return (float)(1.0 * 100 * Math.Pow(10, -precision));
        }

        protected virtual void OnUnitChanged(FennoroSettingsEventArgs e)
        {
            // Converters are updated before the public event is raised, so subscribers already see
            // converters holding the new unit.
            foreach (IUnitConverter tele in registeredTelemetry)
            {
                if (e.UnitHasChanged(tele.ValueType))
                {
                    tele.CurrentUnit = e.GetNewUnit(tele.ValueType);
                }
            }

            if (UnitChanged != null)
            {
                UnitChanged.Invoke(this, e);
            }
        }

        void OnSpecifiedUnitChanged(object sender, UnitTypeChange e)
        {
            OnUnitChanged(new TypeSpecifiedUnitChangedArgs(e, unitSettings));
        }

        void OnSpecifiedUnitChanged(object sender, ColumnUnitChange e)
        {
            OnUnitChanged(new ColumnSpecifiedUnitChangedArgs(e, unitSettings));
        }

        void OnCustomUnitEntryChanged(object sender, CustomUnitEntryChangedEventArgs e)
        {
            OnUnitChanged(new CustomUnitEntryChangedArgs(e, unitSettings));
        }

        /// <summary>
        /// Clearing carries no per-entry data, so the args read the custom units from the settings
        /// themselves.
        /// </summary>
        void OnCustomUnitsClearing(object sender, EventArgs e)
        {
            OnUnitChanged(new CustomUnitsClearingArgs(unitSettings));
        }

        void OnDefaultUnitTypeChanged(object sender, UnitSystemChange e)
        {
            OnUnitChanged(new DefaultUnitTypeChangedArgs(unitSettings));
        }

        #region Event Args
        /// <summary>
        /// Describes a change to one custom unit entry; only value types whose UnitHandlerKey
        /// matches the entry's key are affected.
        /// </summary>
        private class CustomUnitEntryChangedArgs : FennoroSettingsEventArgs
        {
            private CustomUnitEntryChangedEventArgs entryArgs;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CustomUnitEntryChangedArgs(CustomUnitEntryChangedEventArgs args, IUnitSettings settings)
                : base(settings)
            {
                HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
                // Null is rejected here because UnitHasChanged and GetOldUnit read entryArgs
                // without checking it.
                if (args == null)
                {
                    throw new ArgumentNullException(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(42384));
                }

                entryArgs = args;
            }

            public override bool UnitHasChanged(IMeasurable valueType)
            {
                // The key must match, and the old and new units must differ under ==; an entry
                // rewritten to the same unit reports no change.
                return this.entryArgs.GetKey() == valueType.UnitHandlerKey && !(this.GetOldUnit(valueType) == this.GetNewUnit(valueType));
            }

            public override IUnit GetOldUnit(IMeasurable valueType)
            {
                // When the entry had no previous unit, the old unit is taken as the type's default
                // in the settings' current default system.
                return this.entryArgs.GetOldUnit() ?? valueType.GetDefaultUnit(this.settings.DefaultUnitType);
            }
        }

        /// <summary>
        /// Describes the clearing of all custom units. Only types that still have an entry in
        /// CustomUnits can be reported as changed, and their old unit is that entry.
        /// </summary>
        private class CustomUnitsClearingArgs : FennoroSettingsEventArgs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CustomUnitsClearingArgs(IUnitSettings settings)
                : base(settings)
            {
                HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            }

            public override bool UnitHasChanged(IMeasurable valueType)
            {
                return this.settings.CustomUnits.ContainsKey(valueType) && !(this.GetOldUnit(valueType) == this.GetNewUnit(valueType));
            }

            public override IUnit GetOldUnit(IMeasurable valueType)
            {
                if (!this.settings.CustomUnits.ContainsKey(valueType))
                {
                    return valueType.GetDefaultUnit(this.settings.DefaultUnitType);
                }
                return this.settings.CustomUnits[valueType];
            }
        }

        /// <summary>
        /// Describes a switch of the default unit system, which affects only value types without a
        /// custom unit.
        /// </summary>
        private class DefaultUnitTypeChangedArgs : FennoroSettingsEventArgs
        {
            private UnitSystem previousUnitSystem;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DefaultUnitTypeChangedArgs(IUnitSettings settings)
                : base(settings)
            {
                HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();

                // The previous system is taken to be the opposite of the current one, so this
                // assumes only two systems exist and that the event fires after the switch. If
                // DefaultUnitType is English, the old system is reported as Metric, and English is
                // reported for anything else.
                this.previousUnitSystem = settings.DefaultUnitType is UnitSystem.English ? UnitSystem.Metric : UnitSystem.English;
            }

            public override bool UnitHasChanged(IMeasurable valueType)
            {
                // Types with a custom unit are skipped, because GetOldUnit returns their custom
                // unit rather than a system default.
                return !this.settings.CustomUnits.ContainsKey(valueType) && !(this.GetOldUnit(valueType) == this.GetNewUnit(valueType));
            }

            public override IUnit GetOldUnit(IMeasurable valueType)
            {
                if (!this.settings.CustomUnits.ContainsKey(valueType))
                {
                    // The old unit is the type's default in the inferred previous system, for
                    // example Metric when the current default is English.
                    return valueType.GetDefaultUnit(this.previousUnitSystem);
                }
                return this.settings.CustomUnits[valueType];
            }
        }

        /// <summary>
        /// Describes a change of the unit chosen for a whole unit type.
        /// </summary>
        private class TypeSpecifiedUnitChangedArgs : FennoroSettingsEventArgs
        {
            private UnitTypeChange changeArgs;
            private Fennoro.Log.Data.UnitSystem unitSystem;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TypeSpecifiedUnitChangedArgs(UnitTypeChange args, IUnitSettings settings)
                : base(settings)
            {
                HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();

                this.changeArgs = args;
                // The default system is captured when the args are built, and is used later to
                // fill in missing old units.
                this.unitSystem = settings.DefaultUnitType;
            }

            /// <summary>
            /// A column whose root column has its own specified unit is reported as unchanged, so
            /// the column-level setting stays in effect for it.
            /// </summary>
            public override bool UnitHasChanged(IMeasurable valueType)
            {
                var telemetryCell = valueType as IColumnInfo;

                if (telemetryCell != null)
                {
                    ColumnType columnType = telemetryCell.RootColumn;
                    if (this.settings.HasSpecifiedUnit(columnType))
                    {
                        return false;
                    }
                }

                // The old/new comparison uses the change's own units, not per value type, so every
                // matching type gets the same answer.
                return this.changeArgs.UnitType == valueType.UnitType && !(this.changeArgs.OldUnit == this.changeArgs.NewUnit);
            }

            public override IUnit GetOldUnit(IMeasurable valueType)
            {
                // For the changed unit type, a null OldUnit means the type was at its default in
                // the captured system.
                if (this.changeArgs.UnitType == valueType.UnitType)
                {
                    return this.changeArgs.OldUnit ?? valueType.GetDefaultUnit(this.unitSystem);
                }

                // Other types report their custom unit if they have one, or else their default in
                // the captured system.
                if (!this.settings.CustomUnits.ContainsKey(valueType))
                {
                    return valueType.GetDefaultUnit(this.unitSystem);
                }
                return this.settings.CustomUnits[valueType];
            }

            /// <summary>
            /// Uses the change's NewUnit only for the matching unit type, and only when it is not
            /// null; every other case defers to the base class.
            /// </summary>
            public override IUnit GetNewUnit(IMeasurable valueType)
            {
                if (this.changeArgs.UnitType == valueType.UnitType &&
                    this.changeArgs.NewUnit != null)
                {
                    return this.changeArgs.NewUnit;
                }

                return base.GetNewUnit(valueType);
            }
        }

        /// <summary>
        /// Describes a change of the unit specified for one column type. It only affects value
        /// types that are IColumnInfo whose RootColumn equals the changed column.
        /// </summary>
        private class ColumnSpecifiedUnitChangedArgs : FennoroSettingsEventArgs
        {
            private ColumnUnitChange changeArgs;
            private Fennoro.Log.Data.UnitSystem unitSystem;
            /// <summary>
            /// Settings are kept here as IUnitSettings for the specified-unit calls in GetOldUnit.
            /// </summary>
            private IUnitSettings unitSettings;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ColumnSpecifiedUnitChangedArgs(ColumnUnitChange args, IUnitSettings settings)
                : base(settings)
            {
                HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();

                this.changeArgs = args;
                this.unitSystem = settings.DefaultUnitType;
                this.unitSettings = settings;
            }

            public override bool UnitHasChanged(IMeasurable valueType)
            {
                // Only column values carry a RootColumn, so any other value type is never reported
                // as changed.
                if (!(valueType is IColumnInfo))
                {
                    return false;
                }

                ColumnType columnType = (valueType as IColumnInfo).RootColumn;
                return this.changeArgs.ColumnType == columnType && !(this.changeArgs.OldUnit == this.changeArgs.NewUnit);
            }

            /// <summary>
            /// Old-unit lookup tries, in order: a specified unit for the value type, the default
            /// unit for a value whose root column matches the change, the type's custom unit, and
            /// finally the type's default in the captured system. At each step where it is used, a
            /// non-null OldUnit from the change comes first.
            /// </summary>
            public override IUnit GetOldUnit(IMeasurable valueType)
            {
                if (this.unitSettings.HasSpecifiedUnit(valueType))
                {
                    return this.changeArgs.OldUnit ?? this.unitSettings.GetSpecifiedUnit(valueType);
                }

                // The ?. makes a non-column value compare null against the column type, so it
                // falls through to the custom-unit checks.
                if (this.changeArgs.ColumnType == (valueType as IColumnInfo)?.RootColumn)
                {
                    return this.changeArgs.OldUnit ??  valueType.GetDefaultUnit(this.unitSystem);
                }

                if (!this.settings.CustomUnits.ContainsKey(valueType))
                {
                    return valueType.GetDefaultUnit(this.unitSystem);
                }
                return this.settings.CustomUnits[valueType];
            }

            /// <summary>
            /// The change's NewUnit applies only to columns under the changed root column, and only
            /// when it is not null; everything else uses the base result.
            /// </summary>
            public override IUnit GetNewUnit(IMeasurable valueType)
            {
                if (this.changeArgs.ColumnType == (valueType as IColumnInfo)?.RootColumn &&
                    this.changeArgs.NewUnit != null)
                {
                    return this.changeArgs.NewUnit;
                }

                return base.GetNewUnit(valueType);
            }
        }
        #endregion
    }
}
