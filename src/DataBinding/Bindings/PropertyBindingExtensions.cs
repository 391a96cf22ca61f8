using System.Runtime.CompilerServices;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    /// <summary>
    /// Chaining helpers for binding initializers.
    /// </summary>
    public static class PropertyBindingExtensions
    {
        /// <summary>
        /// Add a new binding from the source monitor to the target monitor and get the owner in the return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TOwner AddBinding<TOwner, TSrc, TDst>(this IPropertyBinding<TOwner, TSrc, TDst> initializer)
        {
            // Passing null is the default form of Add, where the binding uses no extra argument.
            return initializer.Add(null);
        }
    }
}
