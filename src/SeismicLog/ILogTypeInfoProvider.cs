/*
 * Returns log type information keyed by LogType.
 */
namespace SeismicLog {
    using System.Collections.Generic;
    using Fennoro.Log.Data;
    
    public interface ILogTypeInfoProvider {
        IDictionary<LogType, ILogTypeInfo> GetLogTypeInfos();
    }
}
