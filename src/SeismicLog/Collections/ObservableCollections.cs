/*
 * ObservableList overrides the four Collection<T> methods that every public list change funnels
 * into, raising a typed event and then a matching CollectionChanged. ObservableDictionary wraps a
 * fresh Dictionary and raises DictionaryChanged from its hooks. Events fire after the store
 * changes, except Clearing, which fires before.
 */
namespace ObservableCollections {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using Fennoro.Collection;
    using SeismicLog.Collections;

    /// <summary>
    /// A list that tells of every insert, removal, replacement and clear, both through its own
    /// events and through INotifyCollectionChanged.
    /// </summary>
    public class ObservableList<T> : Collection<T>, IObservableList<T> {
        public event EventHandler Clearing;
        public event EventHandler Cleared;
        public event EventHandler<ListItemEventArgs<T>> ItemRemoved;
        public event EventHandler<ListItemEventArgs<T>> ItemInserted;
        public event EventHandler<ListItemChangedEventArgs<T>> ItemChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Raised after insertion, so handlers already find the item at index; ItemInserted
        /// precedes CollectionChanged.
        /// </summary>
        protected override void InsertItem(int index, T item) {
            base.InsertItem(index, item);
            ItemInserted?.Invoke(this, new ListItemEventArgs<T>(item, index));
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index) {
            // Read before removal, since afterwards the index holds the next item; removing index
            // 1 from a, b, c reports b at 1.
            T item = this[index];
            base.RemoveItem(index);
            ItemRemoved?.Invoke(this, new ListItemEventArgs<T>(item, index));
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void SetItem(int index, T item) {
            // Kept for the Replace notification; ItemChanged carries only the new item.
            T oldItem = this[index];
            base.SetItem(index, item);
            ItemChanged?.Invoke(this, new ListItemChangedEventArgs<T>(item, index));
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
        }

        protected override void ClearItems() {
            // Raised before the items go, so handlers can still read them; Reset carries none.
            Clearing?.Invoke(this, EventArgs.Empty);
            base.ClearItems();
            Cleared?.Invoke(this, EventArgs.Empty);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary>
    /// A dictionary that tells of every added, removed and replaced value. Clearing is raised
    /// while the values can still be read.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : DictionaryDecoratorBase<TKey, TValue>, IObservableDictionary<TKey, TValue> {
        public ObservableDictionary() : base(new Dictionary<TKey, TValue>()) { }

        public event EventHandler Clearing;
        public event EventHandler<DictionaryChangedEventArgs<TKey, TValue>> DictionaryChanged;

        protected override void AddItem(TKey key, TValue value) {
            // A duplicate key makes the wrapped Dictionary throw before the event, so a failed add
            // reports nothing.
            base.AddItem(key, value);
            OnDictionaryChanged(DictionaryChangedAction.AddKey, default(TValue), value);
        }

        protected override void SetItem(TKey key, TValue value) {
            TValue oldValue;
            // Setting a missing key is reported as AddKey; setting key k from 1 to 2 reports
            // ChangeKeyValue with old 1 and new 2, and an unchanged value is reported too.
            if (!Dictionary.TryGetValue(key, out oldValue)) {
                AddItem(key, value);
                return;
            }
            base.SetItem(key, value);
            OnDictionaryChanged(DictionaryChangedAction.ChangeKeyValue, oldValue, value);
        }

        protected override void ClearItems() {
            // Fires even when empty; the Clear notification carries default values, so removed
            // values must be read during Clearing.
            Clearing?.Invoke(this, EventArgs.Empty);
            base.ClearItems();
            OnDictionaryChanged(DictionaryChangedAction.Clear, default(TValue), default(TValue));
        }

        protected override bool RemoveItem(TKey key) {
            TValue oldValue;
            // A missing key returns false without an event; otherwise the value is read first so
            // RemoveKey can report it.
            if (!Dictionary.TryGetValue(key, out oldValue))
                return false;
            base.RemoveItem(key);
            OnDictionaryChanged(DictionaryChangedAction.RemoveKey, oldValue, default(TValue));
            return true;
        }

        void OnDictionaryChanged(DictionaryChangedAction action, TValue oldValue, TValue newValue) {
            DictionaryChanged?.Invoke(this, new DictionaryChangedEventArgs<TKey, TValue>(action, oldValue, newValue));
        }
    }
}
