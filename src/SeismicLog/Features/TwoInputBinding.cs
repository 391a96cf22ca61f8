/*
 * Binds two monitored inputs to a settable target, with an optional predicate that the
 * DerivedValue receives as an update condition. WithUpdateCondition stores the predicate and
 * returns the same binding so calls can be chained. WithFunc reads that field when it is called,
 * so the predicate must be set before WithFunc.
 */
using System;
using System.Runtime.CompilerServices;
using DataBinding;
using DataBinding.Bindings;

namespace SeismicLog.Features {
    public class TwoInputBinding<TOwner, TIn1, TIn2, TDst> : MultiInputBindingBase<TOwner, TDst>, IDoubleInputBinding<TOwner, TIn1, TIn2, TDst>
    {
        private readonly IMonitor<TIn1> source1;
        private readonly IMonitor<TIn2> source2;
        /// <summary>
        /// This field is not readonly because it is assigned after construction. It stays null
        /// unless WithUpdateCondition is called, and it is then handed to DerivedValue as-is.
        /// </summary>
        private            Func<TIn1, TIn2, Boolean> updateCondition;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TwoInputBinding(TOwner owner, ISettableMonitor<TDst> target, ExpressionBinder options, IMonitor<TIn1> param1, IMonitor<TIn2> param2) : base(owner, target, options)
        {
            AppRuntime.Instance.EnsureInitialized();
            if (param1 == null || param2 == null)
            {
                throw new ArgumentNullException();
            }
            source1 = param1;
            source2 = param2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> WithUpdateCondition(Func<TIn1, TIn2, Boolean> predicate)
        {
            // Repeated calls overwrite the previous predicate. Only the last one set before
            // WithFunc is used.
            updateCondition = predicate;
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBinding<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TDst> func)
        {
            // The current delegate in updateCondition is passed by reference, so later
            // WithUpdateCondition calls do not change a binding that has already been created.
            return CreateResultBinding(new DerivedValue<TIn1, TIn2, TDst>(
                func,
                updateCondition,
                source1,
                source2
            ));
        }
    }
}
