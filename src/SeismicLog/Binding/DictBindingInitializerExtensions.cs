/*
 * Build ends the chain without keeping the binder: it calls Add with null, which still creates the
 * DictionaryValuesBinder and returns the owner.
 */
namespace SeismicLog.Binding {
    using DataBinding;
    using DataBinding.Bindings;
    using SeismicLog.Collection;
    using SeismicLog.Collections;
    using System.Runtime.CompilerServices;
    public static class DictBindingInitializerExtensions {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TBindingOwner Build<TBindingOwner, TKey, TValue>(this IDictionaryItemsEventBinding<TBindingOwner, TKey, TValue> initializer) where TValue : class =>
          initializer.Add(null);
    }
}
