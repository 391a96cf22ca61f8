/*
 * Starts a fluent chain that ties attach and detach handlers to the values of an observable
 * dictionary on behalf of an owner. The three ToDict overloads differ only in how the dictionary
 * is found: an existing monitor, a parameterless expression turned into a monitor by
 * MonitorFactory, or an owner-relative expression bound through the ExpressionBinder. Both
 * expression overloads funnel into the monitor overload, which passes owner and monitor to a
 * DictHandlerSelector for the next step.
 */
namespace SeismicLog.Binding {
    using DataBinding;
    using DataBinding.Bindings;
    using SeismicLog.Collection;
    using SeismicLog.Collections;
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// Fluent entry point: each ToDict overload resolves the dictionary source to an IMonitor
    /// and starts a handler selection for the same owner.
    /// </summary>
    public class BindingBuilder<TBindingOwner> : IDictionaryItemsEventBindingExpression<TBindingOwner> {
        private readonly TBindingOwner bindingOwner;
        private readonly ExpressionBinder binder;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingBuilder(TBindingOwner bindingOwner, ExpressionBinder binder) =>
          (this.bindingOwner, this.binder) = (bindingOwner, binder);

        /// <summary>
        /// No null check here; a null monitor reaches the DictHandlerSelector constructor, which
        /// throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> ToDict<TKey, TValue>(IMonitor<IObservableDictionary<TKey, TValue>> dictMonitor) where TValue : class =>
          new DictHandlerSelector<TBindingOwner, TKey, TValue>(bindingOwner, dictMonitor);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> ToDict<TKey, TValue>(Expression<Func<IObservableDictionary<TKey, TValue>>> dictExpr) where TValue : class =>
          ToDict<TKey, TValue>(MonitorFactory.CreateMonitor<IObservableDictionary<TKey, TValue>>(dictExpr));

        /// <summary>
        /// The stored owner is passed to Bind, so the lambda's parameter is resolved against that
        /// owner instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> ToDict<TKey, TValue>(Expression<Func<TBindingOwner, IObservableDictionary<TKey, TValue>>> dictExpr) where TValue : class =>
          ToDict<TKey, TValue>(binder.Bind<TBindingOwner, IObservableDictionary<TKey, TValue>>(dictExpr, bindingOwner));
    }
}
