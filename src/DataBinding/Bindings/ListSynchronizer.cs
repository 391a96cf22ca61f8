/*
 * Mirrors an observable source list into a target list, converting each item through an optional
 * converter or else a plain cast. Setting Source moves the four event subscriptions to the new
 * source and refills the target. After that, insert, remove and change events patch the target at
 * the same index, and a Reset event rebuilds it. The index-based patches only land correctly while
 * the target holds exactly one converted item per source item, in source order. Once disposed,
 * every handler returns at once.
 */
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings {
    using System;
    using System.Collections.Generic;
    using CollectionUtilities;
    using System.Collections.Specialized;
    using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;

    /// <summary>
    /// Keeps a destination list in step with a source collection, converting each item.
    /// </summary>
    /// <typeparam name="TSrc">The source item type.</typeparam>
    /// <typeparam name="TDst">The destination item type.</typeparam>
    public class ListSynchronizer<TSrc, TDst> : IDisposable {
        /// <summary>
        /// With a null converter, ConvertSource casts each item through Object, so every source
        /// item must already be a TDst at runtime or an InvalidCastException is thrown.
        /// </summary>
        public ListSynchronizer() : this(null) {
            IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        }

        public ListSynchronizer(Func<TSrc, TDst> converter) {
            IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            this.converter = converter;
        }

        public IList<TDst> Items {
            get => list;
            // Assigning a list clears whatever it held and refills it from the current source,
            // leaving it empty when there is no source.
            set {
                list = value;
                FillList();
            }
        }

        public IObservableList<TSrc> Source {
            get => source;
            // The handlers move with the source; the target is refilled from the new one.
            set {
                if (source != null) {
                    source.CollectionChanged -= Source_CollectionChanged;
                    source.ItemChanged -= Source_CollectionItemChanged;
                    source.ItemRemoved -= Source_CollectionItemRemoved;
                    source.ItemInserted -= Source_CollectionItemInserted;
                }
                source = value;
                if (source != null) {
                    source.CollectionChanged += Source_CollectionChanged;
                    source.ItemChanged += Source_CollectionItemChanged;
                    source.ItemRemoved += Source_CollectionItemRemoved;
                    source.ItemInserted += Source_CollectionItemInserted;
                }
                // FillList clears the target without a null check, so a source assigned before any
                // target list only rewires events.
                if (list != null)
                    FillList();
            }
        }

        void Source_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e) {
            if (disposed)
                return;

            // Other bulk actions are ignored here; only Reset rebuilds, and single-item changes
            // arrive through the dedicated item events.
            if (e.Action == NotifyCollectionChangedAction.Reset)
                FillList();
        }

        void Source_CollectionItemChanged(Object sender, ListItemChangedEventArgs<TSrc> e) {
            if (disposed)
                return;

            // The index maps one-to-one, so a change at source index 2 replaces target index 2
            // with the newly converted value.
            list[e.GetIndex()] = ConvertSource(e.GetItem());
        }

        void Source_CollectionItemRemoved(Object sender, ListItemEventArgs<TSrc> e) {
            if (disposed)
                return;

            list.RemoveAt(e.GetIndex());
        }

        void Source_CollectionItemInserted(Object sender, ListItemEventArgs<TSrc> e) {
            if (disposed)
                return;

            list.Insert(e.GetIndex(), ConvertSource(e.GetItem()));
        }

        void FillList() {
            list.Clear();
            if (source == null)
                return;
            foreach (TSrc item in source)
                list.Add(ConvertSource(item));
        }

        /// <summary>
        /// This is a one-time copy from any sequence and is allowed only while no observable source
        /// is attached. Later changes to newItems are not tracked. A null target or null sequence
        /// leaves everything unchanged.
        /// </summary>
        public void SetSource(IEnumerable<TSrc> newItems) {
            if (source != null)
                throw new InvalidOperationException();
            if (list == null || newItems == null)
                return;
            list.Clear();
            foreach (TSrc item in newItems)
                list.Add(ConvertSource(item));
        }

        /// <summary>
        /// For example, a boxed int as TSrc with TDst of Object passes the cast, but TDst of long
        /// throws, because unboxing needs the exact type.
        /// </summary>
        TDst ConvertSource(TSrc srcVal) {
            if (converter != null)
                return converter(srcVal);
            else return (TDst)(Object)srcVal;
        }

        public void Dispose() => Dispose(true);

        /// <summary>
        /// The finalizer passes false, so it only sets the disposed flag and leaves the handlers
        /// attached to the source.
        /// </summary>
        ~ListSynchronizer() => Dispose(false);

        /// <summary>
        /// Idempotent. After the first call the handlers ignore every event. Only the explicit
        /// Dispose takes the handlers off the source and suppresses the finalizer.
        /// </summary>
        protected virtual void Dispose(Boolean disposing) {
            if (disposed)
                return;
            disposed = true;

            if (disposing) {
                if (source != null) {
                    source.CollectionChanged -= Source_CollectionChanged;
                    source.ItemChanged -= Source_CollectionItemChanged;
                    source.ItemRemoved -= Source_CollectionItemRemoved;
                    source.ItemInserted -= Source_CollectionItemInserted;
                }
                GC.SuppressFinalize(this);
            }
        }

        IObservableList<TSrc> source;
        IList<TDst> list;
        readonly Func<TSrc, TDst> converter;
        Boolean disposed;
    }
}
