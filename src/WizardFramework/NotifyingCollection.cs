/*
 * A Collection<T> that raises INotifyCollectionChanged events after every insert, removal,
 * replacement and clear. It does this by overriding the four protected hooks through which
 * Collection<T> routes all public changes. Each hook reads any old item it needs before calling
 * the base method. It raises the event only once the list already holds the new state.
 */
namespace WizardFramework
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;

    /// <summary>
    /// A list that reports each change. Clear raises Clearing while the items are still in the
    /// list, then one Remove change that carries them all, from index 0.
    /// </summary>
    public class NotifyingCollection<T> : Collection<T>, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event EventHandler Clearing;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before the base removal because afterwards this index points at the
            // next item or is out of range. The event reports the removed item at its former
            // index.
            T item = this[index];
            base.RemoveItem(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void SetItem(int index, T item)
        {
            T oldItem = this[index];
            base.SetItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
        }

        protected override void ClearItems()
        {
            if (Clearing != null)
            {
                Clearing(this, EventArgs.Empty);
            }
            // The items are copied before the base clears them so the single Remove event can
            // carry them. An empty list still raises Clearing but raises no change event.
            List<T> oldItems = new List<T>(this);
            base.ClearItems();
            if (oldItems.Count > 0)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, 0));
            }
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, e);
            }
        }
    }
}
