/*
 * Lazily builds one event-owner binding from a monitor and a pair of attach and detach handlers,
 * passes it to a caller-supplied action, and returns the binding owner so calls can chain. The
 * constructor only checks and stores its inputs. The binding object is built on the first Add
 * call, and every later Add reuses that same instance.
 */
using System;
using System.Runtime.CompilerServices;
using RuntimeSupport;
using DataBinding;
using DataBinding.Bindings;

namespace EventBindings
{
    public class EventBindingAdder<TBindingOwner, TEventOwner> : IEventHandlerBinding<TBindingOwner, TEventOwner> where TEventOwner : class
    {
        /// <summary>
        /// Null until the first Add; after that it holds the single binding handed to every
        /// bindingAction.
        /// </summary>
        private IDisposable _binding;

        private readonly TBindingOwner _bindingOwner;

        private readonly IMonitor<TEventOwner> _eventOwnerMonitor;

        private readonly Action<TEventOwner> _attachHandler;

        private readonly Action<TEventOwner> _detachHandler;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventBindingAdder(TBindingOwner bindingOwner, IMonitor<TEventOwner> eventOwnerMonitor, Action<TEventOwner> attachHandler,
            Action<TEventOwner> detachHandler)
        {
            RuntimeInitializer.EnsureInitialized();
            // The binding owner is not checked. Only the monitor and both handlers must be
            // non-null, and a missing one raises ArgumentNullException without naming the
            // parameter.
            if (eventOwnerMonitor == null || attachHandler == null || detachHandler == null)
            {
                throw new ArgumentNullException();
            }

            _bindingOwner = bindingOwner;
            _eventOwnerMonitor = eventOwnerMonitor;
            _attachHandler = attachHandler;
            _detachHandler = detachHandler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TBindingOwner Add(Action<IDisposable> bindingAction)
        {
            if (_binding == null)
            {
                CreateBinding();
            }

            // A null action still leaves the binding created but hands it nowhere.
            if (bindingAction != null)
            {
                bindingAction(_binding);
            }

            // Returning the owner lets a fluent chain carry on from the same object.
            return _bindingOwner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateBinding()
        {
            _binding =
                new EventOwnerBinding<TEventOwner>(_eventOwnerMonitor, _attachHandler,
                    _detachHandler);
        }
    }
}
