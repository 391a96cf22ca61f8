/*
 * Builds a ListBinding lazily from stored binding parameters. Add and GetBinding both create it on
 * first use and reuse it afterwards. Add returns the owner for fluent chaining, while GetBinding
 * returns the binding itself as an IDisposable.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public class ListBindingAdder<TOwner, TSrc, TDst> : IListBinding<TOwner, TSrc, TDst>
    {
        private readonly BindingInfoParameters<TOwner, ListSynchronizerInfo<TSrc, TDst>> _bindingParams;
        /// <summary>
        /// Null until the first Add or GetBinding call; every later call reuses this same instance.
        /// </summary>
        private ListBinding<TSrc, TDst> _binding;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListBindingAdder(BindingInfoParameters<TOwner, ListSynchronizerInfo<TSrc, TDst>> bindingParams)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            _bindingParams = bindingParams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOwner Add()
        {
            if (_binding == null) InitializeBinding();
            return _bindingParams.Owner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDisposable GetBinding()
        {
            if (_binding == null) InitializeBinding();
            return _binding;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeBinding()
        {
            // The binding is assigned before the notification, so a re-entrant Add or GetBinding
            // from a handler sees it already set and does not create a second one.
            _binding =
                new ListBinding<TSrc, TDst>(_bindingParams.Info);

            // Binded event should be raised in AFTER the binding is initialized
            _bindingParams.NotifyBindingCreated(_binding);
        }
    }
}
