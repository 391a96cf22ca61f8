/*
 * Caches a value computed from parameters that subclasses define, resolving it lazily on read and
 * raising ValueChanged when the parameters change. Subclasses report changes through
 * OnParameterChanged. If parameter availability flipped, or the cache is still dirty, it only
 * raises the event and leaves evaluation to the Value getter. Otherwise it evaluates at once and
 * compares the result with the cached value. The event runs on the caller's thread or is posted
 * through the ISynchronizeInvoke that SynchronizingObject installs and passes on to the
 * parameters.
 */
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public abstract class ComputedValue<TResult> : IMonitor<TResult>, IValueProvider, IDisposable
    {
        private TResult cachedValue;
        private bool hasAllParams;
        private bool isDirty;
        private ISynchronizeInvoke synchronizer;
        private static readonly EqualityComparer<TResult> valueComparer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ComputedValue() {
            ComputedValue<TResult>.valueComparer = EqualityComparer<TResult>.Default;
        }

        public TResult Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A dirty cache resolves to default when parameters are missing. It resolves to a
                // fresh evaluation when ShouldUpdateResult allows it, and otherwise keeps the
                // previous cached value. In every case it is clean afterwards.
                if (this.isDirty)
                {
                    if (!this.hasAllParams || this.ShouldUpdateResult())
                    {
                        this.cachedValue = (!this.hasAllParams ? default(TResult) : this.EvaluateResult());
                    }
                    this.isDirty = false;
                }
                return this.cachedValue;
            }
        }

        public event EventHandler ValueChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnValueChanged()
        {
            // The posted closure and the direct call both use this copy, so a handler removed
            // after this point can still be invoked once.
            EventHandler handler = this.ValueChanged;
            if (handler == null)
            {
                return;
            }
            // When the synchronizer's thread differs from the caller's, the event is queued with
            // BeginInvoke and this method returns before any handler runs.
            if ((this.synchronizer != null) && this.synchronizer.InvokeRequired)
            {
                this.synchronizer.BeginInvoke(new Action(delegate { handler(this, EventArgs.Empty); }), new object[0]);
                return;
            }
            handler(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ShouldUpdateResult()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitializeParams()
        {
            // Without all parameters, the cache is settled to default now, so Value never
            // evaluates. With them, the cache stays dirty from the constructor and the first read
            // evaluates.
            this.hasAllParams = this.HasAllParams();
            if (!this.hasAllParams)
            {
                this.cachedValue = default(TResult);
                this.isDirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnParameterChanged()
        {
            bool paramsAvailable = this.HasAllParams();
            // When availability flips, the event fires now and the new value is computed on the
            // next read.
            if (paramsAvailable != this.hasAllParams)
            {
                this.isDirty = true;
            }
            this.hasAllParams = paramsAvailable;
            if (this.isDirty)
            {
                this.OnValueChanged();
                return;
            }
            if (!(this.hasAllParams && this.ShouldUpdateResult()))
            {
                return;
            }
            TResult newValue = this.EvaluateResult();
            // Equal results under the default comparer change nothing and raise no event.
            if (valueComparer.Equals(this.cachedValue, newValue))
            {
                return;
            }
            this.cachedValue = newValue;
            this.OnValueChanged();
        }

        protected abstract bool HasAllParams();

        protected abstract TResult EvaluateResult();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsNullableType(System.Type type)
        {
            return !type.IsValueType || default(Type) != Nullable.GetUnderlyingType(type);
        }

        public System.Type ValueType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(TResult);
            }
        }

        object IValueProvider.Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Missing parameters give null rather than a boxed default, for example null
                // instead of 0 when TResult is int.
                if (!this.hasAllParams)
                {
                    return null;
                }
                return this.Value;
            }
        }

        public bool HasValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.hasAllParams;
            }
        }

        protected abstract void SetParamsSynchronizingObject(ISynchronizeInvoke synchronizingObject);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SynchronizingObject(ISynchronizeInvoke synchronizingObject)
        {
            // Only the first non-null synchronizer is kept and handed to the parameters, and later
            // calls are ignored.
            if (this.synchronizer != null)
            {
                return;
            }
            this.synchronizer = synchronizingObject;
            this.SetParamsSynchronizingObject(synchronizingObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ComputedValue() {
            this.isDirty = true;
        }
    }
}
