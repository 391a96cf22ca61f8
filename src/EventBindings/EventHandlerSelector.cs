/*
 * Holds a binding owner and an event-owner monitor, and turns each pair of attach and detach
 * handlers into a new EventBindingAdder that shares those two values. Separate Handler calls
 * therefore yield independent adders.
 */
using System;
using System.Runtime.CompilerServices;
using RuntimeSupport;
using DataBinding;
using DataBinding.Bindings;

namespace EventBindings
{
    public class EventHandlerSelector<TBindingOwner, TEventOwner> : IEventOwnerBinding<TBindingOwner, TEventOwner> where TEventOwner : class
    {
        private readonly TBindingOwner _bindingOwner;

        private readonly IMonitor<TEventOwner> _eventOwnerMonitor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventHandlerSelector(TBindingOwner bindingOwner, IMonitor<TEventOwner> eventOwnerMonitor)
        {
            RuntimeInitializer.EnsureInitialized();
            // Only the monitor is checked; the binding owner is stored as given.
            if (eventOwnerMonitor == null)
            {
                throw new ArgumentNullException();
            }

            _bindingOwner = bindingOwner;
            _eventOwnerMonitor = eventOwnerMonitor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEventHandlerBinding<TBindingOwner, TEventOwner> Handler(Action<TEventOwner> attachHandler, Action<TEventOwner> detachHandler)
        {
            // Null handlers are not rejected here; the adder's constructor throws for them.
            return new EventBindingAdder<TBindingOwner, TEventOwner>(_bindingOwner, _eventOwnerMonitor, attachHandler,
                detachHandler);
        }
    }
}
