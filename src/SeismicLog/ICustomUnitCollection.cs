/*
 * Extends a string-keyed dictionary of units with overloads keyed on an IMeasurable, and raises
 * events around clearing and when an entry changes.
 */
namespace SeismicLog {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using DRARENEX;
    using Fennoro.Log.Data;
    
    public interface ICustomUnitCollection : ICollection<KeyValuePair<String, IUnit>>, IDictionary<String, IUnit>, IEnumerable, IEnumerable<KeyValuePair<String, IUnit>> {
        event EventHandler Clearing;
        
        event EventHandler Cleared;
        
        event EventHandler<CustomUnitEntryChangedEventArgs> EntryChanged;
        
        void Add(IMeasurable p0, IUnit p1);
        
        Boolean ContainsKey(IMeasurable p0);
        
        Boolean Remove(IMeasurable p0);
        
        Boolean TryGetValue(IMeasurable p0, out IUnit p1);
        
        /// <summary>
        /// Indexer keyed by an IMeasurable, parallel to the string-keyed dictionary indexer.
        /// </summary>
        IUnit this[ IMeasurable p0 ] {
            get;
            set;
        }
    }
}
