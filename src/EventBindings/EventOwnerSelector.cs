/*
 * Starts a fluent chain by choosing the object that owns the event. Each ToOwner overload reduces
 * its argument to a monitor of the event owner. It then wraps that monitor, together with the
 * stored binding owner, in an EventHandlerSelector. The monitor can be passed in directly, built
 * from a parameterless expression, or built by the ExpressionBinder from an expression over the
 * binding owner.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using RuntimeSupport;
using DataBinding;
using DataBinding.Bindings;

namespace EventBindings
{
    public class EventOwnerSelector<TBindingOwner> : IEventBindingExpression<TBindingOwner>
    {
        private readonly TBindingOwner _bindingOwner;

        private readonly ExpressionBinder _monitorFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventOwnerSelector(TBindingOwner bindingOwner, ExpressionBinder monitorFactory)
        {
            RuntimeInitializer.EnsureInitialized();
            // The object cast lets the null check compile for an unconstrained type. A value-type
            // owner boxes to a non-null object and always passes.
            if ((object)bindingOwner == null || monitorFactory == null)
            {
                throw new ArgumentNullException();
            }

            _bindingOwner = bindingOwner;
            _monitorFactory = monitorFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEventOwnerBinding<TBindingOwner, TEventOwner> ToOwner<TEventOwner>(
            IMonitor<TEventOwner> eventOwnerMonitor) where TEventOwner : class
        {
            return new EventHandlerSelector<TBindingOwner, TEventOwner>(
                _bindingOwner, eventOwnerMonitor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEventOwnerBinding<TBindingOwner, TEventOwner> ToOwner<TEventOwner>(
            Expression<Func<TEventOwner>> eventOwnerExpr) where TEventOwner : class
        {
            // This overload uses the static MonitorFactory, not the stored ExpressionBinder,
            // because its expression takes no binding-owner parameter.
            return ToOwner<TEventOwner>(
                MonitorFactory.CreateMonitor<TEventOwner>(eventOwnerExpr));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEventOwnerBinding<TBindingOwner, TEventOwner> ToOwner<TEventOwner>(
            Expression<Func<TBindingOwner, TEventOwner>> eventOwnerExpr) where TEventOwner : class
        {
            // The stored binding owner is supplied to the ExpressionBinder alongside the
            // expression, so the expression's parameter is bound to that instance.
            return ToOwner<TEventOwner>(
                _monitorFactory.Bind<TBindingOwner, TEventOwner>(eventOwnerExpr, _bindingOwner));
        }
    }
}
