/*
 * Extension methods that wrap an IDictionary in a new decorator object and pass the source table,
 * plus any default value or defaults table, to that object's constructor; a final helper looks up
 * a key and converts the found value. Each call builds a fresh wrapper, and every method is marked
 * NoInlining so the JIT keeps it as a separate call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CollectionUtilities {
    public static class DictionaryExtensions {
        /// <summary>
        /// A read-only view of the table: reads go to it, changes throw NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public IDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dict) {
            return new SeismicLog.Collections.ReadOnlyDictionaryDecorator<TKey, TValue>(dict);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public IDictionary<TKey, TValue> Wrap<TKey, TValue>(this IDictionary<TKey, TValue> dict) {
            return new DictionaryWrapper<TKey,TValue>(dict);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public IDictionary<TKey, TValue> WithDefaultValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TValue defaultValue) {
            return new DefaultValueDictionary<TKey, TValue>(dict, defaultValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public IExtendedDictionary<TKey, TValue> AsExtended<TKey, TValue>(this IDictionary<TKey, TValue> dict) {
            return new ExtendedDictionary<TKey, TValue>(dict);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public IDictionary<TKey, TValue> WithDefaultValues<TKey, TValue>(this IDictionary<TKey, TValue> dict, IDictionary<TKey, TValue> defaultValues) {
            return new FallbackDictionary<TKey, TValue>(dict, defaultValues);
        }
        /// <summary>
        /// Calling this on a null dictionary is allowed by extension syntax but throws
        /// NullReferenceException at TryGetValue, and any exception from transform reaches the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Boolean TryGetTransformed<TKey, TIn, TOut>(this IDictionary<TKey, TIn> dict, TKey key, Func<TIn, TOut> transform, out TOut result) {
            TIn fieldValue;
            bool ret = dict.TryGetValue(key, out fieldValue);
            // Transform runs only on a hit; a miss gives default(TOut), such as 0 for int, and
            // returns false.
            result = ret ? transform(fieldValue) : default(TOut);
            return ret;
        }
    }
}
