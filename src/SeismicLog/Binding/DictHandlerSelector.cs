/*
 * Middle step of the chain: it carries the owner and dictionary monitor from BindingBuilder, and
 * Handler pairs them with attach and detach callbacks in a new DictBindingInitializer. Each
 * Handler call returns a separate initializer, so one selector can produce several independent
 * bindings.
 */
namespace SeismicLog.Binding {
    using DataBinding;
    using DataBinding.Bindings;
    using SeismicLog.Collection;
    using SeismicLog.Collections;
    using System;
    using System.Runtime.CompilerServices;
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    public class DictHandlerSelector<TBindingOwner, TKey, TValue> : IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> where TValue : class {
        private readonly TBindingOwner bindingOwner;
        private readonly IMonitor<IObservableDictionary<TKey, TValue>> dictMonitor;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DictHandlerSelector(TBindingOwner bindingOwner, IMonitor<IObservableDictionary<TKey, TValue>> dictMonitor) {
            // A null monitor is rejected here, when ToDict is called, before any handler is
            // chosen.
            if (dictMonitor is null) throw new ArgumentNullException();
            (this.bindingOwner, this.dictMonitor) = (bindingOwner, dictMonitor);
        }

        /// <summary>
        /// The handlers are not checked; null values are passed on unchanged to the initializer and
        /// then to DictionaryValuesBinder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionaryItemsEventBinding<TBindingOwner, TKey, TValue> Handler(Action<TValue> attachHandler, Action<TValue> detachHandler) =>
          new DictBindingInitializer<TBindingOwner, TKey, TValue>(bindingOwner, dictMonitor, attachHandler, detachHandler);
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
