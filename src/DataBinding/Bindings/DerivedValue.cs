/*
 * Computes a result by applying a function to one monitored source value, and reacts whenever the
 * source raises ValueChanged. The source also decides parameter availability and receives the
 * synchronizer given to SynchronizingObject.
 */
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class DerivedValue<TIn, TResult> : ComputedValue<TResult>
    {
        protected readonly IMonitor<TIn> source;
        private readonly System.Func<TIn, TResult> evaluateFunc;
        private readonly System.Func<TIn, bool> shouldUpdateFunc;
        /// <summary>
        /// True when TIn can hold null, so a source without a value still counts as usable input.
        /// </summary>
        private static readonly bool acceptsNullInput;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DerivedValue() {
            acceptsNullInput = ComputedValue<TResult>.IsNullableType(typeof(TIn));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DerivedValue(IMonitor<TIn> param1)
        {
            // This constructor subscribes to the source but does not call InitializeParams. The
            // public overloads call it after storing the function.
            if (param1 == null)
            {
                throw new ArgumentNullException();
            }
            this.source = param1;
            this.source.ValueChanged += new System.EventHandler(this.OnSourceValueChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DerivedValue(Func<TIn, TResult> func, IMonitor<TIn> param1) : this(param1)
        {
            if (func == null)
            {
                throw new System.ArgumentNullException();
            }
            this.evaluateFunc = func;
            this.InitializeParams();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DerivedValue(Func<TIn, TResult> func, Func<TIn, bool> shouldUpdateFunc, IMonitor<TIn> param1) : this(func, param1)
        {
            // A null predicate means every change is evaluated. It is stored after
            // InitializeParams, which never evaluates, so the order does not matter.
            this.shouldUpdateFunc = shouldUpdateFunc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ShouldUpdateResult()
        {
            // The predicate sees the current source value. Returning false keeps the previous
            // result.
            if (this.shouldUpdateFunc != null)
            {
                return this.shouldUpdateFunc(this.source.Value);
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool HasAllParams()
        {
            // For example, with TIn as string, a valueless source still allows evaluation on
            // whatever source.Value returns. With TIn as int, the result stays default.
            if (!this.source.HasValue)
            {
                return DerivedValue<TIn, TResult>.acceptsNullInput;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override TResult EvaluateResult()
        {
            return this.evaluateFunc(this.source.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSourceValueChanged(object sender, EventArgs e)
        {
            this.OnParameterChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetParamsSynchronizingObject(System.ComponentModel.ISynchronizeInvoke synchronizingObject)
        {
            this.source.SynchronizingObject(synchronizingObject);
        }
    }
}
