namespace SeismicLog.Collections {
    using Fennoro.Collection;
    using System;
    using System.Collections.Generic;

    /// <Summary>
    /// A wrapper implementing <c><see cref="T:IDictionary{TKey, TValue}"/></c> that throws <c><see cref="T:NotSupportedException"/></c> on modification
    /// attempts.
    /// </Summary>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Value type</typeparam>
    public class ReadOnlyDictionaryDecorator<TKey, TValue> : DictionaryDecoratorBase<TKey, TValue> {
        /// <summary>
        /// Reads are left to the base class. Only the change hooks below and IsReadOnly are
        /// overridden here.
        /// </summary>
        public ReadOnlyDictionaryDecorator(IDictionary<TKey, TValue> dict) : base(dict) { }

        /// <summary>
        /// Adding, clearing and setting all throw NotSupportedException, so none of these changes
        /// reach the wrapped dictionary through this wrapper.
        /// </summary>
        protected override void AddItem (TKey key, TValue value) {
             throw new NotSupportedException(Protection.StringTable.Get(8618));
        }
        protected override void ClearItems () {
            throw new NotSupportedException(Protection.StringTable.Get(8668));
        }
        protected override void SetItem(TKey key, TValue value) {
            throw new NotSupportedException(Protection.StringTable.Get(8718));
        }

        /// <summary>
        /// Always returns <c>true</c>.
        /// </summary>
        public override bool IsReadOnly { get { return true; } }
    }
}
