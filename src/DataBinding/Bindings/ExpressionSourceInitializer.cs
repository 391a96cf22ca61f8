/*
 * Builds a two-way binding from the source and value expressions in the stored parameters, hands
 * it to an optional handler, and returns the owner.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public class ExpressionSourceInitializer<TOwner, T> : ITwoWayBindingInitializer<TOwner, T>
    {
        private readonly BindingInfoParameters<TOwner, ExpressionSource<T>> _initParams;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExpressionSourceInitializer(BindingInfoParameters<TOwner, ExpressionSource<T>> initParams)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            this._initParams = initParams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOwner Add(Action<IDisposable> bindingHandler)
        {
            // Each call builds new ObserverBinding wrappers, so calling Add twice yields two
            // separate binding objects over the same expressions. SourceExpression goes in the
            // first slot and ValueExpression in the second.
            TwoWayBinding<T> binding = new TwoWayBinding<T>(new ObserverBinding<T>(this._initParams.Info.SourceExpression), new ObserverBinding<T>(this._initParams.Info.ValueExpression));
            // A null handler is allowed: the binding is still built, but this method keeps no
            // reference to it.
            if (bindingHandler != null)
            {
                bindingHandler(binding);
            }
            // Returning the owner rather than the binding lets the caller keep configuring that
            // owner.
            return this._initParams.Owner;
        }
    }
}
