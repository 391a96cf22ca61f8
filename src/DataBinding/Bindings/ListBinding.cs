/*
 * Keeps a target list filled with converted items of a source by handing both lists to a
 * ListSynchronizer built with the converter. Source and target can each be fixed or come from a
 * monitor, SourceMonitor and Context. When a monitor's value changes, the binding re-attaches that
 * side, and a target change re-attaches the source as well. Subscriptions are made after the first
 * attach and removed on Dispose, before the synchronizer is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    /// <summary>
    /// A running list binding: keeps the target list a converted copy of the source, following
    /// the source and target monitors when they move to other lists.
    /// </summary>
    public class ListBinding<TSrc, TDst> : IDisposable
    {
        private readonly ListSynchronizerInfo<TSrc, TDst> info;
        private readonly ListSynchronizer<TSrc, TDst> synchronizer;

        public ListBinding(ListSynchronizerInfo<TSrc, TDst> info)
        {
            this.info = info;
            synchronizer = new ListSynchronizer<TSrc, TDst>(info.Converter);
            // The target is attached before the source, here and in OnTargetChanged, so the source
            // is handed over with the current target already in place.
            AttachTarget();
            AttachSource();
            if (info.Context != null)
            {
                info.Context.ValueChanged += OnTargetChanged;
            }
            if (info.SourceMonitor != null)
            {
                info.SourceMonitor.ValueChanged += OnSourceChanged;
            }
        }

        private void AttachTarget()
        {
            IList<TDst> target = info.Target;
            if (info.Context != null)
            {
                object value = info.Context.Value;
                // A typed list is used as it is, and an untyped IList is wrapped in ListAdapter.
                // Any other value, including null, gives null.
                target = value as IList<TDst> ?? (value is IList ? new ListAdapter((IList)value) : null);
            }
            // When no list was found, the synchronizer keeps the Items it already had.
            if (target != null)
            {
                synchronizer.Items = target;
            }
        }

        private void AttachSource()
        {
            IObservableList<TSrc> list = info.SourceList;
            IEnumerable<TSrc> items = null;
            if (info.SourceMonitor != null)
            {
                items = info.SourceMonitor.Value;
                // With a monitor, its value replaces SourceList entirely, even when SourceList was
                // also set.
                list = items as IObservableList<TSrc>;
            }
            synchronizer.Source = list;
            // A sequence that tells of no changes is copied once, and again when its monitor moves.
            if (list == null)
            {
                synchronizer.SetSource(items);
            }
        }

        private void OnTargetChanged(object sender, EventArgs e)
        {
            AttachTarget();
            AttachSource();
        }

        private void OnSourceChanged(object sender, EventArgs e)
        {
            AttachSource();
        }

        public void Dispose()
        {
            if (info.Context != null)
            {
                info.Context.ValueChanged -= OnTargetChanged;
            }
            if (info.SourceMonitor != null)
            {
                info.SourceMonitor.ValueChanged -= OnSourceChanged;
            }
            // Events are removed first, so no re-attach reaches the synchronizer once it is
            // disposed.
            synchronizer.Dispose();
        }

        /// <summary>
        /// An untyped target list (a list box's items, for one) seen as a list of TDst.
        /// </summary>
        private sealed class ListAdapter : IList<TDst>
        {
            private readonly IList list;

            public ListAdapter(IList list)
            {
                this.list = list;
            }

            /// <summary>
            /// Reads cast each element to TDst, so a foreign item in the list throws
            /// InvalidCastException when it is read, not when it is added.
            /// </summary>
            public TDst this[int index] { get { return (TDst)list[index]; } set { list[index] = value; } }
            public int Count { get { return list.Count; } }
            public bool IsReadOnly { get { return list.IsReadOnly; } }
            public void Add(TDst item) { list.Add(item); }
            public void Clear() { list.Clear(); }
            public bool Contains(TDst item) { return list.Contains(item); }
            public void CopyTo(TDst[] array, int arrayIndex) { list.CopyTo(array, arrayIndex); }
            public int IndexOf(TDst item) { return list.IndexOf(item); }
            public void Insert(int index, TDst item) { list.Insert(index, item); }
            /// <summary>
            /// Removes only the first equal item and reports whether one was found.
            /// </summary>
            public bool Remove(TDst item) { int i = list.IndexOf(item); if (i < 0) return false; list.RemoveAt(i); return true; }
            public void RemoveAt(int index) { list.RemoveAt(index); }
            /// <summary>
            /// Casting happens lazily, item by item, as the enumerator advances.
            /// </summary>
            public IEnumerator<TDst> GetEnumerator() { foreach (object item in list) yield return (TDst)item; }
            IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
        }
    }
}
