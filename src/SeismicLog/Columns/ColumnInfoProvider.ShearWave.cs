/*
 * Shear-wave velocities are exposed here as columns: a shear-wave column, once handed a log that
 * implements IShearWaveVelocityLog, fans out into one child column per velocity index, and the log
 * supplies the values, the count and each index's name. Children are unit-conversion children that
 * keep their index, which gives each its own Name and ValueTypeKey, and they read the log through
 * their parent so the whole chain shares one log. NamedColumnInfo puts an alias over any existing
 * column: units, converters, keys and relations come from the wrapped column, while the alias name
 * drives sorting, equality and availability for a log.
 */
using System;
using System.Collections.Generic;
using Fennoro.Log.Data;
using System.Runtime.CompilerServices;

namespace SeismicLog.Columns {
    public partial class ColumnInfoProvider : ColumnInfoProviderBase
    {
        /// <summary>
        /// The column side of shear-wave data; in ShearWaveColumnInfo the two log-taking methods
        /// also make the given log the one its parent chain shares.
        /// </summary>
        public interface
        IShearWaveValueType :
            IValueType
        {
            IEnumerable<float[]>
            GetShearWaveVelocities(
                IShearWaveVelocityLog log
            );

            /// <summary>
            /// Takes no log, so it relies on one attached earlier through GetShearWaveVelocities,
            /// GetVelocityValueTypes or GetNativeValue.
            /// </summary>
            IValueType
            GetVelocityValueType(int index);

            IEnumerable<IValueType>
            GetVelocityValueTypes(IShearWaveVelocityLog log);
        }

        /// <summary>
        /// The log side: both value calls receive the asking column's ParentRel and its index,
        /// which is -1 for a column not built for one velocity index.
        /// </summary>
        public interface
        IShearWaveVelocityLog
        {
            IEnumerable<float[]> GetShearWaveVelocities(
                ColumnTypeRel parentRel, int index);

            float
            GetShearWaveVelocity(ColumnTypeRel parentRel,
            ILogRow sample, int index);

            /// <summary>
            /// Read afresh on each loop test in GetVelocityValueTypes, so a count of 3 means four
            /// calls there per use.
            /// </summary>
            int
            GetVelocityCount();

            /// <summary>
            /// Used both to title a newly built child column and, on every Name read of a
            /// unit-conversion child, to name it.
            /// </summary>
            string GetVelocityName(int index);
        }

        private partial class
        ShearWaveColumnInfo : ColumnInfo,
            IShearWaveValueType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IValueType GetVelocityValueType(int index) {
                // With no log attached there are no per-index columns, so this column stands for
                // every index.
                if (_log == null)
                {
                    return this;
                }
                // A cached child column is returned as is; otherwise a new one is built on every
                // call and not added to the cache.
                if (_childColumns.ContainsKey(index))
                {
                    return _childColumns[index];
                }
                else
                {
                    // The new child's ParentInfo is this column, so its log reads and writes go
                    // through this column and a log set on either one is seen by both.
                    return
                        new
                        ColumnInfoProvider.ShearWaveColumnInfo(
                            this,
                            index,
                            _log.GetVelocityName(index),
                            this._outer, this._converterFactory
                        );
                }
            }

            /// <summary>
            /// The name is fetched from the log at each read rather than stored, so it follows
            /// whichever log the chain currently shares.
            /// </summary>
            public override string Name {
                get {
                    // Only unit-conversion children take the log's per-index name, and an empty or
                    // null name falls back to the base name.
                    if (
                        (this.ParentRel ==
                        ColumnTypeRel.ConvUnits) &&
                        (_log != null)
                    ) {
                        var name = _log.GetVelocityName(
                            this._index
                        );
                        if (!string.IsNullOrEmpty(name)) {
                            return name;
                        }
                    }
                    return base.Name;
                }
            }

            /// <summary>
            /// Per-index children are built with the parent's ColumnType, and the base key is
            /// derived from ColumnType alone, so without the suffix every velocity column and its
            /// parent would share one key.
            /// </summary>
            public override string ValueTypeKey {
                get {
                    // A non-negative index is appended so that each velocity column gets its own
                    // key, e.g. base key "Vs" with index 2 gives "Vs/2".
                    if (this._index >= 0) {
                        return string.Format(
                            "{0}/{1}", base.ValueTypeKey, this._index
                        );
                    }
                    return base.ValueTypeKey;
                }
            }
        }

        /// <summary>
        /// Wraps an existing column description under another name, forwarding everything except
        /// Name, SortKey and, when a getter is given, the value read from a sample.
        /// </summary>
        public class
        NamedColumnInfo :
            ColumnInfoBase
        {
            /// <summary>
            /// The column being aliased; every unit, key and relation query below is answered by
            /// it.
            /// </summary>
            private IColumnInfo _baseColInfo;

            /// <summary>
            /// The alias, returned as Name and SortKey and compared in Equals and
            /// IsAvailableForLog.
            /// </summary>
            private string _name;

            /// <summary>
            /// Holds whatever getter the caller gave, null included; it is assigned only in the
            /// constructor.
            /// </summary>
            private Func<ILogRow, float>
            _valueGetter;

            public IColumnInfo BaseColumnInfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _baseColInfo; }
            }

            /// <summary>
            /// With no value getter, values come from the wrapped column.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public NamedColumnInfo(
                IColumnInfo baseColInfo, string name
            ) : this(baseColInfo, name, null) { }

            /// <summary>
            /// Converters are those of the wrapped column.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public NamedColumnInfo(
                IColumnInfo baseColInfo, string name,
                Func<ILogRow, float> valueGetter
            ) : base(valueType => baseColInfo.GetConverter()) {
                // The converter factory passed to the base ignores the value type it is asked
                // about and always asks the wrapped column for its converter, so conversions match
                // the wrapped column.
                _baseColInfo = baseColInfo;
                _name = name;
                _valueGetter = valueGetter;
            }

            public override string Name {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _name; }
            }

            public override IList<ColumnType> RequiredColumns {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return
                        _baseColInfo.RequiredColumns;
                }
            }

            public override string ValueTypeKey {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.ValueTypeKey;
                }
            }

            /// <summary>
            /// ColumnType and BaseColumnType both return the wrapped column's type, so the alias
            /// has no column type of its own.
            /// </summary>
            public ColumnType ColumnType {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.ColumnType;
                }
            }

            public ColumnType BaseColumnType {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.ColumnType;
                }
            }

            public ColumnType Parent {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _baseColInfo.Parent; }
            }

            /// <summary>
            /// The relation properties answer for the wrapped column, so an alias reports that
            /// column's parent, root, children and descendants rather than any of its own.
            /// </summary>
            public IColumnInfo ParentInfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.ParentInfo;
                }
            }

            public ColumnTypeRel ParentRel {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.ParentRel;
                }
            }

            public IList<ColumnType> Children {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return
                        _baseColInfo.Children;
                }
            }

            public IList<IColumnInfo> ChildrenInfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return
                        _baseColInfo.ChildrenInfo;
                }
            }

            public IList<ColumnType> Descendants {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return
                        _baseColInfo.Descendants;
                }
            }

            public IList<IColumnInfo> DescendantsInfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return
                        _baseColInfo.DescendantsInfo;
                }
            }

            public ColumnType RootColumn {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _baseColInfo.RootColumn; }
            }

            public IColumnInfo RootColumnInfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _baseColInfo.RootColumnInfo; }
            }

            /// <summary>
            /// An alias never reports equality with a plain column, even the one it wraps, and a
            /// null argument fails the type test and gives false. For example, two aliases both
            /// named Depth over columns with the same ColumnType are equal; rename one and they are
            /// not.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool
            Equals(IColumnInfo other) {
                // Two named columns match when their wrapped columns are equal, or when one wraps
                // Fluorescence and the other Fluorescence2, and only if the names are also equal.
                if (other is NamedColumnInfo) {
                    if (
                        (other as NamedColumnInfo)
                        ._baseColInfo.
                        Equals(_baseColInfo) ||

                        ((_baseColInfo.ColumnType ==
                        ColumnType.Fluorescence) &&
                        (other.ColumnType ==
                        ColumnType.Fluorescence2)) ||

                        ((_baseColInfo.ColumnType ==
                        ColumnType.Fluorescence2) &&
                        (other.ColumnType ==
                        ColumnType.Fluorescence))
                    ) {
                        return this._name ==
                            (other as NamedColumnInfo).
                            _name;
                    }
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool
            Equals(object other) {
                // Anything that is not a column description compares as unequal.
                return this.Equals(other as IColumnInfo);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override float
            GetNativeValue(ILogRow sample) {
                // A supplied getter replaces the wrapped column's value lookup entirely.
                return (_valueGetter != null) ?
                    _valueGetter(sample) :
                    _baseColInfo.GetNativeValue(sample);
            }

            /// <summary>
            /// Sorting goes by the alias name, not by the wrapped column.
            /// </summary>
            public override string SortKey {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return this._name;
                }
            }

            /// <summary>
            /// The display and unit settings below are forwarded so that an alias is drawn and
            /// converted like the wrapped column.
            /// </summary>
            public override bool AcqGraphAnchoredAtZero {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.AcqGraphAnchoredAtZero;
                }
            }

            public override string CustomUnitSymbol {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.CustomUnitSymbol;
                }
            }

            public override IUnit
            EnglishUnit {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.EnglishUnit;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IUnit
            GetDefaultUnit(UnitSystem unitSystem) {
                return _baseColInfo.GetDefaultUnit(unitSystem);
            }

            /// <summary>
            /// For example, an alias named Vs over a column the log titles Vs is available, while
            /// the same alias over a log that titles that column Shear is not.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool
            IsAvailableForLog(ILog log) {
                // Available only when the wrapped column is available and the log records this
                // alias as the name for that column.
                return _baseColInfo.IsAvailableForLog(log) &&
                    (log.GetValueTypeTitle(_baseColInfo) ==
                    this._name);
            }

            /// <summary>
            /// An alias is looked up under the same unit handler key as the column it wraps.
            /// </summary>
            public override string UnitHandlerKey {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _baseColInfo.UnitHandlerKey;
                }
            }
        }
    }
}
