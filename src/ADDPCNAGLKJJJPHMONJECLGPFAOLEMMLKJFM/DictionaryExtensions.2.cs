using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ADDPCNAGLKJJJPHMONJECLGPFAOLEMMLKJFM {
    public static partial class DictionaryExtensions {
        /// <summary>
        /// A read-only view of the table: reads go to it, changes throw NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public IDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dict) {
            return new SeismicLog.Collections.ReadOnlyDictionaryDecorator<TKey, TValue>(dict);
        }
    }
}
