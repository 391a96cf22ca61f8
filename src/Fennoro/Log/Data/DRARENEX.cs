/*
 * Keeps a mutable map from string keys to IUnit handlers and raises events whenever it changes.
 * EntryChanged carries the key and the previous handler (null for a new entry) after each add,
 * replace or remove, while Clear raises Clearing before emptying the map and Cleared after.
 * Overloads taking an IMeasurable look entries up by its UnitHandlerKey, and the two that store a
 * handler first check that its UnitType matches the unit. A separate abstract event-args type
 * pairs a required settings object with per-unit queries for old and new handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DRARENEX;
using SeismicLog;

namespace Fennoro.Log.Data
{
	public class FennoroUnitSystem : IDictionary<string, IUnit>, ICustomUnitCollection, ICollection<KeyValuePair<string, IUnit>>, IEnumerable, IEnumerable<KeyValuePair<string, IUnit>>
	{
		/// <summary>
		/// Backing store for every operation; Keys, Values and the enumerators return this
		/// dictionary's own live views.
		/// </summary>
		private Dictionary<string, IUnit> units;

		public event EventHandler Clearing;

		protected virtual void OnClearing()
		{
			if (Clearing != null)
			{
				Clearing(this, EventArgs.Empty);
			}
		}

		public event EventHandler Cleared;

		protected virtual void OnCleared()
		{
			if (Cleared != null)
			{
				Cleared(this, EventArgs.Empty);
			}
		}

		public event EventHandler<CustomUnitEntryChangedEventArgs> EntryChanged;

		protected virtual void OnEntryChanged(CustomUnitEntryChangedEventArgs e)
		{
			if (EntryChanged != null)
			{
				EntryChanged(this, e);
			}
		}

		public FennoroUnitSystem()
		{
			this.units = new Dictionary<string, IUnit>();
		}

		/// <summary>
		/// A duplicate key throws even when value is null, while a null value for a new key is
		/// dropped without storing anything or raising EntryChanged.
		/// </summary>
		public void Add(string key, IUnit value)
		{
			if (this.units.ContainsKey(key))
			{
				throw new ArgumentException("key is already contained in this unit system.");
			}
			if (value == null)
			{
				return;
			}
			this.units.Add(key, value);
			this.OnEntryChanged(new CustomUnitEntryChangedEventArgs(key, null));
		}

		public bool ContainsKey(string key)
		{
			return this.units.ContainsKey(key);
		}

		public ICollection<string> Keys
		{
			get
			{
				return this.units.Keys;
			}
		}

		public bool Remove(string key)
		{
			if (!this.ContainsKey(key))
			{
				return false;
			}
			// The old handler is read before removal so listeners receive the handler that was
			// taken out.
			IUnit oldItem = this.units[key];
			this.units.Remove(key);
			this.OnEntryChanged(new CustomUnitEntryChangedEventArgs(key, oldItem));
			return true;
		}

		public bool TryGetValue(string key, out IUnit value)
		{
			return this.units.TryGetValue(key, out value);
		}

		public ICollection<IUnit> Values
		{
			get
			{
				return this.units.Values;
			}
		}

		public IUnit this[string key]
		{
			get
			{
				return this.units[key];
			}
			// A missing key goes through Add, so null is ignored there; null on an existing key
			// removes it; otherwise the handler is replaced and EntryChanged reports the previous
			// one.
			set
			{
				if (!this.ContainsKey(key))
				{
					this.Add(key, value);
					return;
				}
				if (value == null)
				{
					this.Remove(key);
					return;
				}
				IUnit oldItem = this.units[key];
				this.units[key] = value;
				this.OnEntryChanged(new CustomUnitEntryChangedEventArgs(key, oldItem));
			}
		}

		void ICollection<KeyValuePair<string, IUnit>>.Add(KeyValuePair<string, IUnit> item)
		{
			this.Add(item.Key, item.Value);
		}

		public void Clear()
		{
			// No per-entry EntryChanged is raised here, so listeners see only the Clearing and
			// Cleared pair around the emptying.
			this.OnClearing();
			this.units.Clear();
			this.OnCleared();
		}

		bool ICollection<KeyValuePair<string, IUnit>>.Contains(KeyValuePair<string, IUnit> item)
		{
			return ((ICollection<KeyValuePair<string, IUnit>>)this.units).Contains(item);
		}

		void ICollection<KeyValuePair<string, IUnit>>.CopyTo(KeyValuePair<string, IUnit>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<string, IUnit>>)this.units).CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get
			{
				return this.units.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		bool ICollection<KeyValuePair<string, IUnit>>.Remove(KeyValuePair<string, IUnit> item)
		{
			// Removes only when the stored handler is the same instance as item.Value, compared by
			// reference rather than by Equals.
			return this.ContainsKey(item.Key) && (object)this.units[item.Key] == (object)item.Value && this.Remove(item.Key);
		}

		public IEnumerator<KeyValuePair<string, IUnit>> GetEnumerator()
		{
			return this.units.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.units.GetEnumerator();
		}

		/// <summary>
		/// A null handler passes because the storing paths treat null as ignore or remove; a
		/// non-null handler whose UnitType differs from the unit's throws.
		/// </summary>
		private void ValidateUnit(IMeasurable unit, IUnit handler)
		{
			if (unit == null)
			{
				throw new ArgumentNullException("unit cannot be null.");
			}
			if (handler != null && unit.UnitType != handler.UnitType)
			{
				throw new ArgumentException("The new unit handler type cannot be different than the unit.");
			}
		}

		public void Add(IMeasurable unit, IUnit handler)
		{
			this.ValidateUnit(unit, handler);
			this.Add(unit.UnitHandlerKey, handler);
		}

		/// <summary>
		/// These lookups skip validation and read UnitHandlerKey directly, so a null unit fails
		/// there rather than with ArgumentNullException.
		/// </summary>
		public bool ContainsKey(IMeasurable unit)
		{
			return this.ContainsKey(unit.UnitHandlerKey);
		}

		public bool Remove(IMeasurable unit)
		{
			return this.Remove(unit.UnitHandlerKey);
		}

		public bool TryGetValue(IMeasurable unit, out IUnit handler)
		{
			return this.TryGetValue(unit.UnitHandlerKey, out handler);
		}

		public IUnit this[IMeasurable unit]
		{
			get
			{
				return this[unit.UnitHandlerKey];
			}
			set
			{
				this.ValidateUnit(unit, value);
				this[unit.UnitHandlerKey] = value;
			}
		}
	}
	public abstract class FennoroSettingsEventArgs : EventArgs
	{
		/// <summary>
		/// Required at construction; GetNewUnit asks it for each unit, while how old units are
		/// found is left to subclasses.
		/// </summary>
		protected readonly IUnitSettings settings;
		public abstract bool UnitHasChanged(IMeasurable unit);
		public abstract IUnit GetOldUnit(IMeasurable unit);
		public FennoroSettingsEventArgs(IUnitSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings cannot be null.");
			}
			this.settings = settings;
		}

		public virtual IUnit GetNewUnit(IMeasurable unit)
		{
			return this.settings.GetUnit(unit);
		}
	}
}
