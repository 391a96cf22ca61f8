namespace CollectionUtilities {
    using System;
    using System.Collections.Generic;
    using ObservableCollections;
    using SeismicLog.Collections;

    public static class CollectionHelpers {
        /// <summary>
        /// Adds the items to the collection and returns the collection.
        /// </summary>
        public static TCollection AddRange<TCollection, T>(TCollection collection, IEnumerable<T> items) where TCollection : ICollection<T> {
            foreach (T item in items)
                collection.Add(item);
            return collection;
        }
    }

    /// <summary>
    /// The items of the first list followed by those of the second, kept in step with both.
    /// </summary>
    public class ConcatenatedList<T> : ObservableList<T> {
        readonly IObservableList<T> first;
        readonly IObservableList<T> second;

        public ConcatenatedList(IObservableList<T> first, IObservableList<T> second) {
            this.first = first;
            this.second = second;
            Refill();
            Follow(first, () => 0);
            Follow(second, () => first.Count);
        }

        void Follow(IObservableList<T> list, Func<int> offset) {
            list.ItemInserted += (s, e) => Insert(offset() + e.GetIndex(), e.GetItem());
            list.ItemRemoved += (s, e) => RemoveAt(offset() + e.GetIndex());
            list.ItemChanged += (s, e) => this[offset() + e.GetIndex()] = e.GetItem();
            list.Cleared += (s, e) => Refill();
        }

        void Refill() {
            Clear();
            CollectionHelpers.AddRange(this, first);
            CollectionHelpers.AddRange(this, second);
        }
    }
}
