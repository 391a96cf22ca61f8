namespace SeismicLog.Collections {
    using System;
    using Fennoro.Collection;

    /// <summary>
    /// An item of a list and its position, for ItemInserted and ItemRemoved.
    /// </summary>
    public class ListItemEventArgs<T> : ItemEventArgs {
        public ListItemEventArgs(T item, int index) : base(item, index, null) { }

        public new T GetItem() {
            return (T)base.GetItem();
        }
    }

    /// <summary>
    /// The new item at a position whose item was replaced, for ItemChanged.
    /// </summary>
    public class ListItemChangedEventArgs<T> : ListItemEventArgs<T> {
        public ListItemChangedEventArgs(T item, int index) : base(item, index) { }
    }

    public class DictionaryChangedEventArgs : EventArgs {
        public DictionaryChangedEventArgs(DictionaryChangedAction action) {
            Action = action;
        }

        public DictionaryChangedAction Action { get; }
    }

    /// <summary>
    /// OldValue is the value a key held before RemoveKey or ChangeKeyValue, NewValue the one it
    /// holds after AddKey or ChangeKeyValue.
    /// </summary>
    public class DictionaryChangedEventArgs<TKey, TValue> : DictionaryChangedEventArgs {
        public DictionaryChangedEventArgs(DictionaryChangedAction action, TValue oldValue, TValue newValue) : base(action) {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public TValue OldValue { get; }
        public TValue NewValue { get; }
    }
}
