using SeismicLog.Collections;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Numerics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;

namespace SeismicLog.Collections {
    /// <summary>
    /// Generic dictionary contract. Handlers of Clearing run before the contents go, while they can
    /// still be read.
    /// </summary>
    public interface IObservableDictionary<TKey, TValue> : ICollection<KeyValuePair<TKey, TValue>>, IDictionary<TKey, TValue>, System.Collections.IEnumerable, IEnumerable<KeyValuePair<TKey, TValue>> {
        event EventHandler Clearing;
        event EventHandler<DictionaryChangedEventArgs<TKey, TValue>> DictionaryChanged;
    }
    /// <summary>
    /// Exposes both its own per-item events and INotifyCollectionChanged, so a listener may
    /// subscribe through either route.
    /// </summary>
    public interface IObservableList<T> : ICollection<T>, IList<T>, IEnumerable<T>, INotifyCollectionChanged, System.Collections.IEnumerable {
        event EventHandler Clearing;
        event EventHandler Cleared;
        event EventHandler<ListItemEventArgs<T>> ItemRemoved;
        event EventHandler<ListItemEventArgs<T>> ItemInserted;
        event EventHandler<ListItemChangedEventArgs<T>> ItemChanged;
    }
    /// <summary>
    /// Untyped counterpart of the generic dictionary, for callers that only hold an IDictionary.
    /// </summary>
    public interface IObservableDictionary : System.Collections.IDictionary, System.Collections.ICollection, System.Collections.IEnumerable {
        event EventHandler Clearing;
        event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;
    }
}
