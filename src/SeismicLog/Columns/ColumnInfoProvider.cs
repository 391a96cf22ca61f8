/*
 * Holds the definitions a column-info provider uses to describe log columns, and builds column
 * info objects from them. A ColumnDefinition gives a column type, a name, zero-anchoring and one
 * or more units, each with a decimal count and a limit. ColumnInfo turns these into a read-only
 * map from unit to precision and picks one English and one metric unit. Derived columns are built
 * from an existing ColumnInfo and take over its units, anchoring, root and unit handler key. Under
 * the ConvUnits relation the English and metric units are swapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennoro.Log.Data;
using CollectionUtilities;
using DRARENEX;
using SeismicLog.Numerics;
using SeismicLog.Runtime;

namespace SeismicLog.Columns {
	public partial class ColumnInfoProvider : ColumnInfoProviderBase {

		private class ColumnDefinition {
			public ColumnType ColumnType;
			public string Name;
			public bool AnchoredAtZero;
			public ColumnUnit PrimaryUnit;
			private IEnumerable<ColumnUnit> units;
			public string GetUnit() {
				return PrimaryUnit.Name;
			}
			public void SetUnit(string name) {
				PrimaryUnit = new ColumnUnit() { Name = name };
			}
			public IEnumerable<ColumnUnit> Units {
				get {
					// When no unit list was set, the primary unit stands in as the only unit, so
					// SetUnit alone is enough for a single-unit column.
					return units ?? Enumerable.Repeat(PrimaryUnit, 1);
				}
				set {
					units = value;
				}
			}
			public IEnumerable<string> GetUnitNames() {
				return Units.Select(cui => cui.Name);
			}
			public void SetUnitNames(params string[] value) {
				// Select is lazy, so each enumeration of Units builds new ColumnUnit objects with
				// default Decimals and Limit. The ColumnInfo constructor enumerates Units three
				// times.
				Units = value.Select(s => new ColumnUnit() { Name = s });
			}
			public ColumnDefinition() {
				// Columns are anchored at zero unless a definition turns it off.
				AnchoredAtZero = true;
			}
		}

		private class DerivedColumnDefinition {
			public ColumnType ColumnType;
			public string Name;
			public ColumnType ParentColumnType;
			public ColumnTypeRel Relation;
			public DerivedColumnDefinition(ColumnType columnType, string name, ColumnType parentColumnType, ColumnTypeRel relation) {
				ColumnType = columnType;
				Name = name;
				ParentColumnType = parentColumnType;
				Relation = relation;
			}
		}

		private class ColumnUnit {
			public string Name;
			public int Decimals;
			public double Limit;
			public ColumnUnit() {
				// Defaults are one decimal place and a NaN Limit, meaning no limit was set.
				Decimals = 1;
				Limit = double.NaN;
			}
		}

		private partial class ColumnInfo : ColumnInfoBase, IValueType, IColumnInfo, IMeasurable, IEquatable<IColumnInfo>, IComparable<IValueType> {

			private readonly Func<IValueType, IUnitConverter> converterFactory;
			private ColumnInfoProvider provider;
			private Fennoro.Log.Data.ColumnType columnType;
			private readonly string name;
			private readonly IUnit englishUnit;
			private readonly IUnit metricUnit;
			private readonly bool acqGraphAnchoredAtZero;
			private Fennoro.Log.Data.ColumnType parent;
			private IColumnInfo parentInfo;
			private Fennoro.Log.Data.ColumnTypeRel parentRel;
			private readonly IDictionary<IUnit, PrecisionValue> unitParams;
			private Fennoro.Log.Data.ColumnType rootColumn;
			private IColumnInfo rootColumnInfo;
			private readonly string unitHandlerKey;
			private readonly IList<ColumnType> columnTypes;
			private ILogFormat state;
			private int index;
			private IList<ColumnType> childColumnTypes;
			private IList<IColumnInfo> childColumnInfos;
			private IList<ColumnType> derivedColumnTypes;
			private IList<IColumnInfo> derivedColumnInfos;

			public ColumnInfo(ColumnDefinition definition, ColumnInfoProvider provider, Func<IValueType, IUnitConverter> converterFactory) : base(converterFactory) {
				if (provider == null) {
					throw new ArgumentNullException(Strings.Get(42306));
				}
				this.converterFactory = converterFactory;
				this.provider = provider;
				ColumnType = definition.ColumnType;
				name = definition.Name;
				acqGraphAnchoredAtZero = definition.AnchoredAtZero;
				// ToDictionary throws when two units map to the same IUnit, so each unit may
				// appear only once in a definition.
				unitParams = DictionaryExtensions.AsReadOnly(definition.Units.ToDictionary(cui => UnitCatalog.UnitsBySymbol[cui.Name], cui => new PrecisionValue(cui.Decimals, cui.Limit)));
				// Units are scanned in definition order, and First throws if none matches. A
				// Neutral unit qualifies for both systems, so a definition with one neutral unit
				// gets the same englishUnit and metricUnit. With an English unit listed before a
				// metric one, each slot takes its own system's unit.
				englishUnit = definition.Units.Select(cui => UnitCatalog.UnitsBySymbol[cui.Name]).First(ui => ui.GetUnitSystem() == UnitSystem.Neutral || ui.GetUnitSystem() == UnitSystem.English);
				metricUnit = definition.Units.Select(cui => UnitCatalog.UnitsBySymbol[cui.Name]).First(ui => ui.GetUnitSystem() == UnitSystem.Neutral || ui.GetUnitSystem() == UnitSystem.Metric);
				// A column built from a definition has no parent and is its own root. Derived
				// columns copy RootColumn and RootColumnInfo from here.
				Parent = ColumnType.None;
				ParentInfo = null;
				ParentRel = ColumnTypeRel.None;
				// The unit handler key is the column type's enum name. Every column derived from
				// this one reuses that key.
				unitHandlerKey = ColumnType.ToString();
				RootColumn = ColumnType;
				RootColumnInfo = this;
				columnTypes = new List<ColumnType>() {
					ColumnType
				}.AsReadOnly();
			}
			public ColumnInfo(ColumnType columnType, ColumnInfo parentColumn, ColumnTypeRel relation, string name, ColumnInfoProvider provider, Func<IValueType, IUnitConverter> converterFactory) : base(converterFactory) {
				if (provider == null) {
					throw new ArgumentNullException(Strings.Get(42314));
				}
				this.converterFactory = converterFactory;
				this.provider = provider;
				ColumnType = columnType;
				this.name = name;
				acqGraphAnchoredAtZero = parentColumn.AcqGraphAnchoredAtZero;
				// The derived column shares the parent's read-only unit map instead of building
				// its own.
				unitParams = parentColumn.UnitParams;
				if (relation != ColumnTypeRel.ConvUnits) {
					englishUnit = parentColumn.EnglishUnit;
					metricUnit = parentColumn.MetricUnit;
				} else {
					englishUnit = parentColumn.MetricUnit;
					metricUnit = parentColumn.EnglishUnit;
				}
				Parent = parentColumn.ColumnType;
				ParentInfo = parentColumn;
				ParentRel = relation;
				// Root information passes down unchanged, so any chain of derived columns points
				// back to the column built from the definition.
				RootColumn = parentColumn.RootColumn;
				RootColumnInfo = parentColumn.RootColumnInfo;
				columnTypes = new List<ColumnType>() {
					ColumnType
				}.AsReadOnly();
				unitHandlerKey = ParentInfo.UnitHandlerKey;
			}

			public IColumnInfo CreateDerived(ColumnType columnType, ColumnTypeRel relation, string name) {
				// The new column gets this column as its parent and shares its provider and
				// converter factory.
				return new ColumnInfo(columnType, this, relation, name, provider, converterFactory);
			}

			public Fennoro.Log.Data.ColumnType ColumnType {
				get {
					return columnType;
				}
				private set {
					columnType = value;
				}
			}

			public override string Name {
				get {
					return name;
				}
			}

			public override IUnit EnglishUnit {
				get {
					return englishUnit;
				}
			}

			public override IUnit MetricUnit {
				get {
					return metricUnit;
				}
			}

			public override bool AcqGraphAnchoredAtZero {
				get {
					return acqGraphAnchoredAtZero;
				}
			}

			public Fennoro.Log.Data.ColumnType Parent {
				get {
					return parent;
				}
				private set {
					parent = value;
				}
			}
		}
	}
}
