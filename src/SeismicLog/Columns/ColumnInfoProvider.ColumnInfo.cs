/*
 * Describes the columns of a log for a provider. Each column info reads its value from a row and
 * knows its parent and root column. On first use it also works out which of the provider's other
 * column infos are its children and its descendants. The shear-wave variant reads values through a
 * shear-wave velocity log rather than a column index. It shares that log with its shear-wave
 * parent and builds one child column for each velocity index, titled with the name the log gives
 * that index.
 */
using Fennoro;
using Fennoro.Log.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static SeismicLog.Columns.ColumnInfoProvider;
using DRARENEX;
using SeismicLog.Numerics;

namespace SeismicLog.Columns
{
	public partial class ColumnInfoProvider :
		ColumnInfoProviderBase
	{
		private partial class ColumnInfo :
			ColumnInfoBase, IValueType, IColumnInfo, IMeasurable, IEquatable<IColumnInfo>, IComparable<IValueType>
		{
			public IColumnInfo ParentInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { return parentInfo; } [MethodImpl(MethodImplOptions.NoInlining)] private set { parentInfo = value; } }
			public ColumnTypeRel ParentRel { [MethodImpl(MethodImplOptions.NoInlining)] get { return parentRel; } [MethodImpl(MethodImplOptions.NoInlining)] private set { parentRel = value; } }

			public override IDictionary<IUnit, PrecisionValue> UnitParams { [MethodImpl(MethodImplOptions.NoInlining)] get { return unitParams; } }
			public ColumnType RootColumn { [MethodImpl(MethodImplOptions.NoInlining)] get { return rootColumn; } [MethodImpl(MethodImplOptions.NoInlining)] private set { rootColumn = value; } }
			public IColumnInfo RootColumnInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { return rootColumnInfo; } [MethodImpl(MethodImplOptions.NoInlining)] private set { rootColumnInfo = value; } }

			public override string UnitHandlerKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return unitHandlerKey; } }
			public override IList<ColumnType> RequiredColumns { [MethodImpl(MethodImplOptions.NoInlining)] get { return columnTypes; } }
			public override UnitType UnitType { [MethodImpl(MethodImplOptions.NoInlining)] get { return EnglishUnit.UnitType; } }
			public override string ValueTypeKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return ColumnTypeExtensions.ToValueTypeKey(ColumnType); } }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override float GetNativeValue(ILogRow row)
			{
				// A log type without this column gives NaN. This check runs before the cache
				// below, so such rows leave the cache untouched.
				if (!row.LogType.GetColumnIndices().ContainsKey(ColumnType))
				{
					return float.NaN;
				}
				// state and index remember the column position for the last log type seen,
				// compared by reference. For example, many rows of one log type cost one
				// dictionary lookup on the first row, and index is reused until a row of a
				// different log type arrives.
				if ((object)row.LogType != (object)state)
				{
					state = row.LogType;
					index = state.GetColumnIndices()[ColumnType];
				}
				return row[index];
			}

			/// <summary>
			/// All four relative lists are built together on first read, triggered by
			/// childColumnTypes being null, so they come from one pass over the provider's column
			/// infos.
			/// </summary>
			public IList<ColumnType> Children { [MethodImpl(MethodImplOptions.NoInlining)] get { if (childColumnTypes == null) {InitializeRelatives();} return childColumnTypes; } }
			public IList<IColumnInfo> ChildrenInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { if (childColumnTypes == null) {InitializeRelatives();} return childColumnInfos; } }
			public IList<ColumnType> Descendants { [MethodImpl(MethodImplOptions.NoInlining)] get { if (childColumnTypes == null) {InitializeRelatives();} return derivedColumnTypes; } }
			public IList<IColumnInfo> DescendantsInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { if (childColumnTypes == null) {InitializeRelatives();} return derivedColumnInfos; } }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void InitializeRelatives()
			{
				// The lambda is declared first and assigned afterwards so it can call itself. It
				// walks up the ParentInfo chain and is true when this column appears anywhere
				// above ci.
				Func<IColumnInfo, bool> thisIsAncestor = null;
				thisIsAncestor = (ci =>
					ci.ParentInfo != null && (this == ci.ParentInfo || thisIsAncestor.Invoke(ci.ParentInfo)));
				// Children are the column infos whose direct parent is this one, while descendants
				// include them and every deeper level. Each list is wrapped read-only, so callers
				// cannot change it.
				childColumnInfos = provider.GetColumnInfos().Values.Where(ci =>
					this == ci.ParentInfo).ToList().AsReadOnly();
				childColumnTypes = childColumnInfos.Select(ci =>
					ci.ColumnType).ToList().AsReadOnly();
				derivedColumnInfos = provider.GetColumnInfos().Values.Where(ci =>
					thisIsAncestor.Invoke(ci)).ToList().AsReadOnly();
				derivedColumnTypes = derivedColumnInfos.Select(ci =>
					ci.ColumnType).ToList().AsReadOnly();
			}

			/// <summary>
			/// Equality looks only at ColumnType, so a per-index shear-wave column equals its
			/// parent, since it reuses the parent's ColumnType.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Equals(IColumnInfo other) => this.ColumnType == other.ColumnType;
		}

		private partial class ShearWaveColumnInfo :
			ColumnInfo, IValueType, IColumnInfo, IShearWaveValueType, IEquatable<IColumnInfo>, IComparable<IValueType>, IMeasurable
		{
			/// <summary>
			/// Reading goes up to the shear-wave parent, so a chain of per-index columns uses the
			/// log held by the topmost shear-wave column. Setting writes both the parent's field
			/// and this column's own backing field.
			/// </summary>
			private IShearWaveVelocityLog _log { [MethodImpl(MethodImplOptions.NoInlining)] get { if (ParentInfo is ShearWaveColumnInfo parent) {return parent._log;} return this._logBackingVariable; } [MethodImpl(MethodImplOptions.NoInlining)] set { if (ParentInfo is ShearWaveColumnInfo parent) {parent._log = value;} this._logBackingVariable = value; } }
			private int _index;
			private ColumnInfoProvider _outer;
			private Func<IValueType, IUnitConverter> _converterFactory;
			private IShearWaveVelocityLog _logBackingVariable;
			protected IDictionary<int, IShearWaveValueType> _childColumns;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShearWaveColumnInfo(ColumnDefinition init, ColumnInfoProvider ci, Func<IValueType, IUnitConverter> converterFactory) : base(init, ci, converterFactory)
			{
				// -1 marks a column that is not bound to one velocity index.
				this._index = -1;
				this._outer = ci;
				this._converterFactory = converterFactory;
				this._childColumns = new Dictionary<int, IShearWaveValueType>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShearWaveColumnInfo(ColumnType colType, ColumnInfo parent, ColumnTypeRel rel, string title, ColumnInfoProvider ci, Func<IValueType, IUnitConverter> converterFactory) : base(colType, parent, rel, title, ci, converterFactory)
			{
				this._index = -1;
				this._outer = ci;
				this._converterFactory = converterFactory;
				this._childColumns = new Dictionary<int, IShearWaveValueType>();
			}

			/// <summary>
			/// The column of one velocity index: a unit-conversion child of the shear-wave column,
			/// so its name comes from the log for that index.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShearWaveColumnInfo(ShearWaveColumnInfo parent, int index, string title, ColumnInfoProvider ci, Func<IValueType, IUnitConverter> converterFactory) : base(parent.ColumnType, parent, ColumnTypeRel.ConvUnits, title, ci, converterFactory)
			{
				// index picks which velocity of the log this column reads, and ConvUnits is the
				// relation it passes on to the log.
				this._index = index;
				this._outer = ci;
				this._converterFactory = converterFactory;
				this._childColumns = new Dictionary<int, IShearWaveValueType>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IEnumerable<float[]> GetShearWaveVelocities(IShearWaveVelocityLog log)
			{
				// The log is stored before use, so later reads of _log, here or in child columns,
				// see this one.
				_log = log;
				if (_log != null)
				{
					return _log.GetShearWaveVelocities(ParentRel, this._index);
				}
				// A null log gives an empty list rather than null.
				return new List<float[]>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override float GetNativeValue(ILogRow row)
			{
				// Rows from logs that are not shear-wave velocity logs give NaN. ParentRel and
				// _index let the log pick the value for this column's relation and velocity index.
				if (!(row.Log is IShearWaveVelocityLog log))
				{
					return float.NaN;
				}

				_log = log;
				return log.GetShearWaveVelocity(ParentRel, row, _index);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IEnumerable<IValueType> GetVelocityValueTypes(IShearWaveVelocityLog log)
			{
				_log = log;
				var valueTypes = new List<IValueType>();
				// Builds one value type per velocity in the log. An entry already in _childColumns
				// for that index is reused; otherwise a new per-index column is made, with this
				// column as parent and the log's velocity name as its title.
				for (var i = 0; i < _log.GetVelocityCount(); i++)
				{
					if (_childColumns.ContainsKey(i))
					{
						valueTypes.Add((IValueType) _childColumns[i]);
					}
					else
					{
						valueTypes.Add(new ShearWaveColumnInfo(this, i, _log.GetVelocityName(i), this._outer, this._converterFactory));
					}
				}
				return valueTypes;
			}
		}
	}
}
