/*
 * Finishes a two-way binding initializer by calling Add with a null handler, so the binding is
 * created but not handed to anyone, and only the owner comes back.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public static class InitializerExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TOwner Done<TOwner, T>(this ITwoWayBindingInitializer<TOwner, T> initializer)
        {
            return initializer.Add(null);
        }
    }
}
