namespace CollectionUtilities {
    using System.Collections.Generic;
    using SeismicLog.Collections;

    /// <summary>
    /// A dictionary whose ConvertTo(key) gives the value of that key; a binding expression may read
    /// and write it through ConvertTo.
    /// </summary>
    public interface IExtendedDictionary<TKey, TValue> : IDictionary<TKey, TValue> {
        TValue ConvertTo(TKey key);
    }

    /// <summary>
    /// Wrap: hands everything on to the wrapped dictionary.
    /// </summary>
    public class DictionaryWrapper<TKey, TValue> : DictionaryDecoratorBase<TKey, TValue> {
        public DictionaryWrapper(IDictionary<TKey, TValue> dict) : base(dict) { }
    }

    /// <summary>
    /// WithDefaultValue: a missing key reads as the default value.
    /// </summary>
    public class DefaultValueDictionary<TKey, TValue> : DictionaryDecoratorBase<TKey, TValue> {
        readonly TValue defaultValue;

        public DefaultValueDictionary(IDictionary<TKey, TValue> dict, TValue defaultValue) : base(dict) {
            this.defaultValue = defaultValue;
        }

        protected override bool TryGetItem(TKey key, out TValue value) {
            if (!Dictionary.TryGetValue(key, out value))
                value = defaultValue;
            return true;
        }
    }

    /// <summary>
    /// AsExtended.
    /// </summary>
    public class ExtendedDictionary<TKey, TValue> : DictionaryDecoratorBase<TKey, TValue>, IExtendedDictionary<TKey, TValue> {
        public ExtendedDictionary(IDictionary<TKey, TValue> dict) : base(dict) { }

        public TValue ConvertTo(TKey key) {
            return this[key];
        }
    }

    /// <summary>
    /// WithDefaultValues: a key missing here is read from the defaults.
    /// </summary>
    public class FallbackDictionary<TKey, TValue> : DictionaryDecoratorBase<TKey, TValue> {
        readonly IDictionary<TKey, TValue> defaultValues;

        public FallbackDictionary(IDictionary<TKey, TValue> dict, IDictionary<TKey, TValue> defaultValues) : base(dict) {
            this.defaultValues = defaultValues;
        }

        protected override bool TryGetItem(TKey key, out TValue value) {
            return Dictionary.TryGetValue(key, out value) || defaultValues.TryGetValue(key, out value);
        }
    }
}
