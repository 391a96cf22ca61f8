using System;
using System.Collections.Generic;
using System.Linq;
using DRARENEX;
using Fennoro.Log.Data;
using Fennoro.Log.Data.CustomDataSets;
using SeismicLog.Events;
using SeismicLog.Numerics;

namespace SeismicLog.Columns {
	/// <summary>
	/// The value-type half of a column: converters come from the factory handed in, and the
	/// members a column does not set itself fall back to its units and required columns.
	/// </summary>
	public abstract class ColumnInfoBase : IValueType {
		private static readonly IDictionary<IUnit, PrecisionValue> noUnitParams = new System.Collections.ObjectModel.ReadOnlyDictionary<IUnit, PrecisionValue>(new Dictionary<IUnit, PrecisionValue>());
		private readonly Func<IValueType, IUnitConverter> converterFactory;
		private readonly Dictionary<Tuple<ILog, EventHandler<LogValueTypeChangedEventArgs>>, EventHandler<RowAddedEventArgs>> updateHandlers = new Dictionary<Tuple<ILog, EventHandler<LogValueTypeChangedEventArgs>>, EventHandler<RowAddedEventArgs>>();

		protected ColumnInfoBase(Func<IValueType, IUnitConverter> converterFactory) {
			this.converterFactory = converterFactory;
		}

		public abstract string Name { get; }
		public abstract string UnitHandlerKey { get; }
		public abstract IList<ColumnType> RequiredColumns { get; }
		public abstract string ValueTypeKey { get; }
		public abstract bool AcqGraphAnchoredAtZero { get; }
		public abstract IUnit EnglishUnit { get; }
		public abstract float GetNativeValue(ILogRow row);

		public virtual IDictionary<IUnit, PrecisionValue> UnitParams {
			get { return noUnitParams; }
		}

		public virtual UnitType UnitType {
			get { return EnglishUnit.UnitType; }
		}

		public virtual IUnit MetricUnit {
			get { return GetDefaultUnit(UnitSystem.Metric); }
		}

		public virtual IUnit GetDefaultUnit(UnitSystem unitSystem) {
			return unitSystem == UnitSystem.Metric ? MetricUnit : EnglishUnit;
		}

		public virtual string SortKey {
			get { return Name; }
		}

		public virtual string CustomUnitSymbol {
			get { return null; }
		}

		public virtual string RtfReference {
			get { return null; }
		}

		/// <summary>
		/// A column is offered for a log whose format holds every column it needs.
		/// </summary>
		public virtual bool IsAvailableForLog(ILog log) {
			IDictionary<ColumnType, int> indices = log.GetFormat().GetColumnIndices();
			return RequiredColumns.All(indices.ContainsKey);
		}

		public IUnitConverter GetConverter() {
			return converterFactory(this);
		}

		/// <summary>
		/// The handler hears of every row added to the log, as a change of this column's values.
		/// </summary>
		public void RequestUpdatesForLog(ILog log, EventHandler<LogValueTypeChangedEventArgs> handler) {
			EventHandler<RowAddedEventArgs> rowAdded = (sender, e) => handler(this, new LogValueTypeChangedEventArgs(LogValueTypeChangedKind.Values, this, log));
			updateHandlers.Add(Tuple.Create(log, handler), rowAdded);
			log.RowAdded += rowAdded;
		}

		public void StopUpdatesForLog(ILog log, EventHandler<LogValueTypeChangedEventArgs> handler) {
			EventHandler<RowAddedEventArgs> rowAdded;
			var key = Tuple.Create(log, handler);
			if (updateHandlers.TryGetValue(key, out rowAdded)) {
				updateHandlers.Remove(key);
				log.RowAdded -= rowAdded;
			}
		}

		/// <summary>
		/// Catalogue columns hold no custom data of a field log.
		/// </summary>
		public virtual IList<CustomColumnPoints> RetrieveCustomData(IFieldLog log) {
			return new List<CustomColumnPoints>();
		}

		public virtual void RemoveData(string key) {
		}

		public int CompareTo(IValueType other) {
			return string.Compare(SortKey, other.SortKey, StringComparison.CurrentCulture);
		}
	}
}
