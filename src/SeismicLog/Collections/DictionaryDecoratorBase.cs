/*
 * Sends adding, setting, clearing, removing and looking up a key through five protected virtual
 * hooks, while Keys, Values, Count, ContainsKey, Contains, CopyTo and enumeration read the wrapped
 * dictionary directly. Both Add overloads share AddItem, and the indexer getter and TryGetValue
 * share TryGetItem, so one override changes every entry point that uses it. IsReadOnly is checked
 * only on removal.
 */
namespace SeismicLog.Collections {
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// An IDictionary that hands every call on to the wrapped dictionary. Subclasses change what
    /// adding, clearing, setting and reading a key do through the protected hooks.
    /// </summary>
    public abstract class DictionaryDecoratorBase<TKey, TValue> : IDictionary<TKey, TValue> {
        protected readonly IDictionary<TKey, TValue> Dictionary;

        /// <summary>
        /// A null dictionary is refused here, so the hooks never see a null Dictionary field.
        /// </summary>
        protected DictionaryDecoratorBase(IDictionary<TKey, TValue> dict) {
            if (dict == null)
                throw new ArgumentNullException();
            Dictionary = dict;
        }

        protected virtual void AddItem(TKey key, TValue value) {
            Dictionary.Add(key, value);
        }

        protected virtual void ClearItems() {
            Dictionary.Clear();
        }

        protected virtual void SetItem(TKey key, TValue value) {
            Dictionary[key] = value;
        }

        protected virtual bool RemoveItem(TKey key) {
            return Dictionary.Remove(key);
        }

        protected virtual bool TryGetItem(TKey key, out TValue value) {
            return Dictionary.TryGetValue(key, out value);
        }

        public virtual bool IsReadOnly { get { return Dictionary.IsReadOnly; } }

        /// <summary>
        /// A key that TryGetItem does not yield throws KeyNotFoundException; the setter goes
        /// through SetItem, which by default adds a missing key or overwrites an existing one.
        /// </summary>
        public TValue this[TKey key] {
            get {
                TValue value;
                if (!TryGetItem(key, out value))
                    throw new KeyNotFoundException();
                return value;
            }
            set { SetItem(key, value); }
        }

        public ICollection<TKey> Keys { get { return Dictionary.Keys; } }
        public ICollection<TValue> Values { get { return Dictionary.Values; } }
        public int Count { get { return Dictionary.Count; } }

        public void Add(TKey key, TValue value) { AddItem(key, value); }
        public void Add(KeyValuePair<TKey, TValue> item) { AddItem(item.Key, item.Value); }
        public void Clear() { ClearItems(); }
        /// <summary>
        /// ContainsKey and Contains skip TryGetItem and ask the wrapped dictionary itself.
        /// </summary>
        public bool ContainsKey(TKey key) { return Dictionary.ContainsKey(key); }
        public bool Contains(KeyValuePair<TKey, TValue> item) { return Dictionary.Contains(item); }
        public bool TryGetValue(TKey key, out TValue value) { return TryGetItem(key, out value); }
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) { Dictionary.CopyTo(array, arrayIndex); }

        // A read-only decorator overrides no removal hook, so removal is refused here.
        public bool Remove(TKey key) {
            if (IsReadOnly)
                throw new NotSupportedException();
            return RemoveItem(key);
        }

        /// <summary>
        /// Removes only when the exact key and value pair is present, then goes through Remove(key)
        /// so the read-only check and RemoveItem both apply.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item) {
            return Contains(item) && Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() { return Dictionary.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
