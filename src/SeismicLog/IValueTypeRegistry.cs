/*
 * Registers value types, enumerates them, and looks one up by its string key.
 */
namespace SeismicLog {
    using System;
    using System.Collections.Generic;
    using Fennoro.Log.Data;
    
    public interface IValueTypeRegistry {
        void Register(IValueType p0);
        
        IEnumerable<IValueType> GetValueTypes();
        
        IValueType GetValueTypeByKey(String p0);
    }
}
