using System;
using System.Collections.Generic;
using System.Linq;
using DRARENEX;
using SeismicLog;

namespace Fennoro.Log.Data
{
	/// <summary>
	/// The unit preferences over the saved settings: the default unit system and the custom units
	/// (key to symbol) are kept in the settings core, the units specified by unit type or by
	/// column only while the program runs. A custom unit goes before a specified unit, a column's
	/// unit before its unit type's, and the default system's unit comes last.
	/// </summary>
	public class UnitSettings : IUnitSettings
	{
		private readonly IUnitSettingsCore core;
		private readonly FennoroUnitSystem customUnits;
		private readonly Dictionary<UnitType, IUnit> typeUnits;
		private readonly Dictionary<ColumnType, IUnit> columnUnits;

		public event EventHandler<UnitSystemChange> DefaultUnitTypeChanged;

		public event EventHandler<UnitTypeChange> DefaultTypeSpecifiedUnitChanged;

		public event EventHandler<ColumnUnitChange> DefaultColumnSpecifiedUnitChanged;

		public UnitSettings(IUnitSettingsCore core)
		{
			if (core == null)
			{
				throw new ArgumentNullException("core");
			}
			this.core = core;
			this.typeUnits = new Dictionary<UnitType, IUnit>();
			this.columnUnits = new Dictionary<ColumnType, IUnit>();
			this.customUnits = new FennoroUnitSystem();
			if (core.CustomUnits != null)
			{
				foreach (KeyValuePair<string, string> entry in core.CustomUnits)
				{
					this.customUnits.Add(entry.Key, UnitCatalog.UnitsBySymbol[entry.Value]);
				}
			}
			this.customUnits.EntryChanged += (sender, e) => this.StoreCustomUnits();
			this.customUnits.Cleared += (sender, e) => this.StoreCustomUnits();
		}

		/// <summary>
		/// English until a system is chosen.
		/// </summary>
		public UnitSystem DefaultUnitType
		{
			get
			{
				return this.core.DefaultUnitType ?? UnitSystem.English;
			}
			set
			{
				UnitSystem? oldSystem = this.core.DefaultUnitType;
				if (oldSystem == value)
				{
					return;
				}
				this.core.DefaultUnitType = value;
				if (DefaultUnitTypeChanged != null)
				{
					DefaultUnitTypeChanged(this, new UnitSystemChange(oldSystem, value));
				}
			}
		}

		public ICustomUnitCollection CustomUnits
		{
			get
			{
				return this.customUnits;
			}
		}

		public IUnit GetUnit(IMeasurable measurable)
		{
			IUnit unit;
			if (this.customUnits.TryGetValue(measurable, out unit))
			{
				return unit;
			}
			return this.GetSpecifiedUnit(measurable) ?? measurable.GetDefaultUnit(this.DefaultUnitType);
		}

		/// <summary>
		/// A null unit takes the specified unit away.
		/// </summary>
		public void SpecifyUnit(UnitType unitType, IUnit unit)
		{
			IUnit oldUnit = Specify(this.typeUnits, unitType, unit);
			if (oldUnit != unit && DefaultTypeSpecifiedUnitChanged != null)
			{
				DefaultTypeSpecifiedUnitChanged(this, new UnitTypeChange(unitType, oldUnit, unit));
			}
		}

		public void SpecifyUnit(ColumnType columnType, IUnit unit)
		{
			IUnit oldUnit = Specify(this.columnUnits, columnType, unit);
			if (oldUnit != unit && DefaultColumnSpecifiedUnitChanged != null)
			{
				DefaultColumnSpecifiedUnitChanged(this, new ColumnUnitChange(columnType, oldUnit, unit));
			}
		}

		public bool HasSpecifiedUnit(IMeasurable measurable)
		{
			return this.GetSpecifiedUnit(measurable) != null;
		}

		public bool HasSpecifiedUnit(ColumnType columnType)
		{
			return this.columnUnits.ContainsKey(columnType);
		}

		/// <summary>
		/// A column's unit is looked up by its root column, so derived columns share it.
		/// </summary>
		public IUnit GetSpecifiedUnit(IMeasurable measurable)
		{
			IUnit unit;
			IColumnInfo column = measurable as IColumnInfo;
			if (column != null && this.columnUnits.TryGetValue(column.RootColumn, out unit))
			{
				return unit;
			}
			this.typeUnits.TryGetValue(measurable.UnitType, out unit);
			return unit;
		}

		private static IUnit Specify<TKey>(Dictionary<TKey, IUnit> units, TKey key, IUnit unit)
		{
			IUnit oldUnit;
			units.TryGetValue(key, out oldUnit);
			if (unit == null)
			{
				units.Remove(key);
			}
			else
			{
				units[key] = unit;
			}
			return oldUnit;
		}

		private void StoreCustomUnits()
		{
			this.core.CustomUnits = this.customUnits.ToDictionary(entry => entry.Key, entry => entry.Value.Symbol);
		}
	}
}
