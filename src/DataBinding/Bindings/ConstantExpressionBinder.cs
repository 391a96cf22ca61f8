/*
 * Turns owner-relative lambdas into parameterless ones by substituting a fixed owner, and exposes
 * one item of a watched extended dictionary as a watched value. DictionaryItemProvider listens to
 * two IValueProvider parts and re-raises ValueChanged when either changes. It reaches ConvertTo
 * and the indexer by reflection on the dictionary's declared value type. DictionaryItemMonitor
 * adds a typed read and write on top of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;

namespace DataBinding.Bindings
{
    /// <summary>
    /// Puts the owner, as a constant, in place of the expression's parameter.
    /// </summary>
    public class ConstantExpressionBinder : ExpressionBinder
    {
        /// <summary>
        /// For o =&gt; o.Name with owner x, the result is () =&gt; x.Name, with x embedded as a
        /// constant of type TOwner; only the lambda's first parameter is replaced.
        /// </summary>
        public Expression<Func<T>> Bind<TOwner, T>(Expression<Func<TOwner, T>> expr, TOwner owner)
        {
            Expression body = new ParameterReplacer(expr.Parameters[0], Expression.Constant(owner, typeof(TOwner))).Visit(expr.Body);
            return Expression.Lambda<Func<T>>(body);
        }

        private sealed class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression parameter;
            private readonly Expression replacement;

            public ParameterReplacer(ParameterExpression parameter, Expression replacement)
            {
                this.parameter = parameter;
                this.replacement = replacement;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Matching is by reference, so a different parameter with the same name, such as
                // one of a nested lambda, is left as it is.
                return node == parameter ? replacement : base.VisitParameter(node);
            }
        }
    }

    /// <summary>
    /// The value of dictionary.ConvertTo(key), for an extended dictionary and a key that are both
    /// watched: it changes when either of them changes.
    /// </summary>
    public class DictionaryItemProvider : IValueProvider, IDisposable
    {
        private readonly IValueProvider dictionary;
        private readonly IValueProvider key;
        private readonly Type extendedType;

        public DictionaryItemProvider(IValueProvider dictionary, IValueProvider key)
        {
            this.dictionary = dictionary;
            this.key = key;
            // Searches the declared value type and its interfaces for a closed
            // IExtendedDictionary<,>. First throws InvalidOperationException when there is none,
            // so the type is checked at construction, not at the first read.
            extendedType = new[] { dictionary.ValueType }.Concat(dictionary.ValueType.GetInterfaces())
                .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(CollectionUtilities.IExtendedDictionary<,>));
            dictionary.ValueChanged += OnPartChanged;
            key.ValueChanged += OnPartChanged;
        }

        public object Value
        {
            // Null both when a part has no value and when ConvertTo itself returns null.
            get { return HasValue ? extendedType.GetMethod("ConvertTo").Invoke(dictionary.Value, new[] { key.Value }) : null; }
        }

        public Type ValueType
        {
            // The second type argument of the extended dictionary, its value type.
            get { return extendedType.GetGenericArguments()[1]; }
        }

        public bool HasValue
        {
            get { return dictionary.HasValue && dictionary.Value != null && key.HasValue; }
        }

        public event EventHandler ValueChanged;

        private void OnPartChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        public void SynchronizingObject(ISynchronizeInvoke synchronizingObject)
        {
            dictionary.SynchronizingObject(synchronizingObject);
            key.SynchronizingObject(synchronizingObject);
        }

        /// <summary>
        /// Writes dictionary[key]; without a dictionary there is nothing to write.
        /// </summary>
        protected void SetItem(object value)
        {
            if (!HasValue)
            {
                return;
            }
            // Writes through the IDictionary<,> indexer closed over the same two type arguments,
            // with key.Value as the index.
            typeof(IDictionary<,>).MakeGenericType(extendedType.GetGenericArguments())
                .GetProperty("Item").SetValue(dictionary.Value, value, new[] { key.Value });
        }

        public void Dispose()
        {
            // Only unsubscribes; the two parts are not disposed here.
            dictionary.ValueChanged -= OnPartChanged;
            key.ValueChanged -= OnPartChanged;
        }
    }

    /// <summary>
    /// The typed, writable dictionary.ConvertTo(key).
    /// </summary>
    public class DictionaryItemMonitor<T> : DictionaryItemProvider, ISettableMonitor<T>
    {
        public DictionaryItemMonitor(IValueProvider dictionary, IValueProvider key) : base(dictionary, key)
        {
        }

        public new T Value
        {
            // default(T) when there is no value, rather than the null the base returns.
            get { return HasValue ? (T)base.Value : default(T); }
        }

        public void SetValue(T value)
        {
            // Does nothing when there is no dictionary or key, since SetItem returns early.
            SetItem(value);
        }
    }
}
