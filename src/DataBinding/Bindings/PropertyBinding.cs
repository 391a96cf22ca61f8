/*
 * Builds and runs one-way property bindings. The builder collects a source monitor, an optional
 * converter, trigger monitors, target setters, a default, a latch and a synchronizing object, and
 * Add turns them into a running Binding. The running binding subscribes to the source and the
 * triggers, writes once immediately, and writes again on each change until it is disposed. It
 * reads the builder's fields live, so targets added after Add are written on the next update, but
 * triggers and the synchronizing object must be set before Add. PropertyBindingSource starts the
 * same chain from a source and picks the target afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;
using Synchronization;

namespace DataBinding.Bindings
{
    /// <summary>
    /// A property binding being set up: the source monitor, the converter and the setters of the
    /// targets. Add creates the running binding, which writes the converted source value to every
    /// target now and whenever the source or a trigger changes, until it is disposed.
    /// </summary>
    public class PropertyBinding<TOwner, TSrc, TDst> : IPropertyBinding<TOwner, TSrc, TDst>
    {
        protected readonly TOwner Owner;
        /// <summary>
        /// May be null, in which case the source value is cast straight to TDst.
        /// </summary>
        protected Func<TSrc, TDst> Converter;
        private readonly IMonitor<TSrc> source;
        private readonly ExpressionBinder binder;
        /// <summary>
        /// A multicast delegate: each AndTarget combines another setter, and one call writes all
        /// targets in the order they were added.
        /// </summary>
        private Action<TDst> targetSetter;
        private readonly List<IValueProvider> triggers = new List<IValueProvider>();
        /// <summary>
        /// Monitors created from target expressions, disposed with the running binding.
        /// </summary>
        private readonly List<IDisposable> targets = new List<IDisposable>();
        private bool hasDefault;
        private TSrc defaultValue;
        private UpdateLatch latch;
        private ISynchronizeInvoke synchronizingObject;
        private Binding binding;

        public PropertyBinding(TOwner owner, IMonitor<TSrc> source, Action<TDst> targetSetter, Func<TSrc, TDst> converter, ExpressionBinder binder)
        {
            if (source == null || targetSetter == null)
            {
                // Thrown without a parameter name, for either argument.
                throw new ArgumentNullException();
            }
            Owner = owner;
            this.source = source;
            this.targetSetter = targetSetter;
            Converter = converter;
            this.binder = binder;
        }

        /// <summary>
        /// The running binding, or null until Add has created it.
        /// </summary>
        protected IDisposable GetRunningBinding()
        {
            return binding;
        }

        public IPropertyBinding<TOwner, TSrc, TDst> WithTrigger<TTrigger>(Expression<Func<TTrigger>> triggerExpr)
        {
            // A trigger's value is never read; its change only causes another update.
            triggers.Add(MonitorFactory.CreateMonitor<TTrigger>(triggerExpr));
            return this;
        }

        public IPropertyBinding<TOwner, TSrc, TDst> WithTrigger<TTrigger>(Expression<Func<TOwner, TTrigger>> triggerExpr)
        {
            // The owner is fixed when the trigger is added, by substituting it into the
            // expression.
            return WithTrigger(binder.Bind(triggerExpr, Owner));
        }

        public IPropertyBinding<TOwner, TSrc, TDst> WithTriggers<TTriggerOwner, TTrigger>(IEnumerable<TTriggerOwner> owners, Expression<Func<TTriggerOwner, TTrigger>> triggerPropExpr)
        {
            // Adds one trigger per owner, each watching the same property path; an empty sequence
            // adds none.
            foreach (TTriggerOwner owner in owners)
            {
                WithTrigger(binder.Bind(triggerPropExpr, owner));
            }
            return this;
        }

        public IPropertyBinding<TOwner, TSrc, TDst> WithDefault(TSrc defaultValue)
        {
            this.defaultValue = defaultValue;
            hasDefault = true;
            return this;
        }

        public IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Expression<Func<TDst>> targetExpr)
        {
            ISettableMonitor<TDst> target = MonitorFactory.CreateSettableMonitor<TDst>(targetExpr);
            targets.Add(target);
            // The monitor's SetValue joins the setter chain, and the monitor itself is kept for
            // disposal.
            return AndTarget(target.SetValue);
        }

        public IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Expression<Func<TOwner, TDst>> targetExpr)
        {
            return AndTarget(binder.Bind(targetExpr, Owner));
        }

        public IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Action<TDst> targetSetter)
        {
            this.targetSetter += targetSetter;
            return this;
        }

        public IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Action<TOwner, TDst> targetSetter)
        {
            // The owner is read when the value is written, from the readonly Owner field.
            return AndTarget(v => targetSetter(Owner, v));
        }

        public IPropertyBinding<TOwner, TSrc, TDst> WithUpdateLatch(UpdateLatch latch)
        {
            this.latch = latch;
            return this;
        }

        public IPropertyBinding<TOwner, TSrc, TDst> WithSynchronizingObject(ISynchronizeInvoke si)
        {
            synchronizingObject = si;
            return this;
        }

        public TOwner Add(Action<IDisposable> bindingAction)
        {
            // Only the first Add creates the binding; later calls hand the same instance to
            // bindingAction again.
            if (binding == null)
            {
                binding = new Binding(this);
            }
            if (bindingAction != null)
            {
                bindingAction(binding);
            }
            return Owner;
        }

        private void Update()
        {
            // While a latch is held by another binding's update, this one stays still; its own
            // update holds the latch, so the targets' changes do not come back through it.
            if (latch == null)
            {
                UpdateTargets();
                return;
            }
            latch.RunIfNotSuspended(() => latch.RunSuspended(UpdateTargets));
        }

        private void UpdateTargets()
        {
            // The source comes first, then the default; with neither, the targets keep whatever
            // they hold.
            TSrc value;
            if (source.HasValue)
            {
                value = source.Value;
            }
            else if (hasDefault)
            {
                value = defaultValue;
            }
            else
            {
                return;
            }
            // Without a converter the cast goes through object, so it succeeds only when the boxed
            // TSrc is a TDst. With an int source value of 5 and TDst of long, it throws
            // InvalidCastException.
            targetSetter(Converter != null ? Converter(value) : (TDst)(object)value);
        }

        private sealed class Binding : IDisposable
        {
            private readonly PropertyBinding<TOwner, TSrc, TDst> parameters;
            private bool disposed;

            public Binding(PropertyBinding<TOwner, TSrc, TDst> parameters)
            {
                this.parameters = parameters;
                // Only a synchronizing object given before Add is applied; one set later never
                // reaches the monitors.
                if (parameters.synchronizingObject != null)
                {
                    parameters.source.SynchronizingObject(parameters.synchronizingObject);
                    parameters.triggers.ForEach(t => t.SynchronizingObject(parameters.synchronizingObject));
                }
                parameters.source.ValueChanged += OnValueChanged;
                parameters.triggers.ForEach(t => t.ValueChanged += OnValueChanged);
                // The targets are written right away, so they show the source before its first
                // change.
                parameters.Update();
            }

            private void OnValueChanged(object sender, EventArgs e)
            {
                // A change arriving after Dispose is ignored.
                if (disposed)
                {
                    return;
                }
                parameters.Update();
            }

            public void Dispose()
            {
                // Dispose may be called more than once; only the first call unsubscribes and
                // disposes the target monitors.
                if (disposed)
                {
                    return;
                }
                disposed = true;
                parameters.source.ValueChanged -= OnValueChanged;
                parameters.triggers.ForEach(t => t.ValueChanged -= OnValueChanged);
                parameters.targets.ForEach(t => t.Dispose());
            }
        }
    }

    /// <summary>
    /// A property binding whose source and target have the same type.
    /// </summary>
    public class SameTypePropertyBinding<TOwner, TDst> : ConvertiblePropertyBinding<TOwner, TDst, TDst>
    {
        public SameTypePropertyBinding(TOwner owner, IMonitor<TDst> source, Action<TDst> targetSetter, ExpressionBinder service)
            : base(owner, source, targetSetter, service)
        {
        }
    }

    /// <summary>
    /// A property binding begun from its source; To chooses the target.
    /// </summary>
    public class PropertyBindingSource<TOwner, TSrc> : IPropertyBindingSource<TOwner, TSrc>
    {
        private readonly TOwner owner;
        private readonly IMonitor<TSrc> source;
        private readonly ExpressionBinder binder;

        public PropertyBindingSource(TOwner owner, IMonitor<TSrc> source, ExpressionBinder binder)
        {
            this.owner = owner;
            this.source = source;
            this.binder = binder;
        }

        public IConvertiblePropertyBinding<TOwner, TSrc, TDst> To<TDst>(ISettableMonitor<TDst> target)
        {
            // The target monitor passed in is used only for its SetValue and is not kept, so this
            // binding does not dispose it.
            return new ConvertiblePropertyBinding<TOwner, TSrc, TDst>(owner, source, target.SetValue, binder);
        }

        public IConvertiblePropertyBinding<TOwner, TSrc, TDst> To<TDst>(Expression<Func<TDst>> targetExpr)
        {
            return To(MonitorFactory.CreateSettableMonitor<TDst>(targetExpr));
        }

        /// <summary>
        /// Binds the owner into the target expression as a constant, then goes through the monitor
        /// overload.
        /// </summary>
        public IConvertiblePropertyBinding<TOwner, TSrc, TDst> To<TDst>(Expression<Func<TOwner, TDst>> targetExpr)
        {
            return To(binder.Bind(targetExpr, owner));
        }
    }

    /// <summary>
    /// Four-input step of a computed property binding.
    /// </summary>
    public interface IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst>
    {
        IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> WithUpdateCondition(Func<TIn1, TIn2, TIn3, TIn4, bool> predicate);
        IPropertyBinding<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TIn3, TIn4, TDst> func);
    }
}
