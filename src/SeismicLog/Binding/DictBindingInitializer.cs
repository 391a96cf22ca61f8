/*
 * Final step of the chain: it holds the owner, monitor and both handlers from the handler step,
 * and builds a DictionaryValuesBinder on the first Add call. Later Add calls reuse that binder.
 * Each Add hands the binder to the optional callback so the caller can keep it for disposal, then
 * returns the owner.
 */
namespace SeismicLog.Binding {
    using DataBinding;
    using DataBinding.Bindings;
    using SeismicLog.Collection;
    using SeismicLog.Collections;
    using System;
    using System.Runtime.CompilerServices;
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    /// <summary>
    /// Final step of the chain: creates one DictionaryValuesBinder lazily and hands it to callers
    /// through Add.
    /// </summary>
    public class DictBindingInitializer<TBindingOwner, TKey, TValue> : IDictionaryItemsEventBinding<TBindingOwner, TKey, TValue> where TValue : class {
        private readonly TBindingOwner bindingOwner;
        private readonly IMonitor<IObservableDictionary<TKey, TValue>> dictMonitor;
        private readonly Action<TValue> attachHandler;
        private readonly Action<TValue> detachHandler;
        /// <summary>
        /// Null until the first Add; after that it holds the single binder shared by every later
        /// Add.
        /// </summary>
        private IDisposable binding;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DictBindingInitializer(TBindingOwner bindingOwner, IMonitor<IObservableDictionary<TKey, TValue>> dictMonitor, Action<TValue> attachHandler, Action<TValue> detachHandler) =>
          (this.bindingOwner, this.dictMonitor, this.attachHandler, this.detachHandler) = (
            bindingOwner,
            dictMonitor,
            attachHandler,
            detachHandler
          );
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TBindingOwner Add(Action<IDisposable> bindingAction) {
            // Lazy creation: nothing is bound to the dictionary until Add or Build is called.
            if (binding == null)
                binding = new DictionaryValuesBinder<TKey, TValue>(dictMonitor, attachHandler, detachHandler);
            // A null callback is allowed, as Build uses it; the binder is still created and stays
            // active.
            bindingAction?.Invoke(binding);
            return bindingOwner;
        }
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
