/*
 * Binds three monitored inputs to a settable target. The constructor validates and stores the
 * input monitors, and WithFunc then wraps them with a combining function in a DerivedValue. The
 * base class's CreateResultBinding turns that DerivedValue into the returned property binding.
 */
using System;
using System.Runtime.CompilerServices;
using DataBinding;
using DataBinding.Bindings;

namespace SeismicLog.Features {
    public class ThreeInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> : MultiInputBindingBase<TOwner, TDst>, ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst>
    {
        private readonly IMonitor<TIn1> source1;
        private readonly IMonitor<TIn2> source2;
        private readonly IMonitor<TIn3> source3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThreeInputBinding(TOwner owner, ISettableMonitor<TDst> target, ExpressionBinder options, IMonitor<TIn1> param1, IMonitor<TIn2> param2, IMonitor<TIn3> param3) : base(owner, target, options)
        {
            AppRuntime.Instance.EnsureInitialized();
            // All three inputs are required, and a single null among them throws. The check runs
            // after the base constructor and the runtime initialization.
            if (param1 == null || param2 == null || param3 == null)
            {
                throw new ArgumentNullException();
            }
            source1 = param1;
            source2 = param2;
            source3 = param3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBinding<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TIn3, TDst> func)
        {
            // The sources are passed in TIn1, TIn2, TIn3 order to match the function's parameters.
            // No update condition is passed here.
            return CreateResultBinding(new DerivedValue<TIn1, TIn2, TIn3, TDst>(
                func,
                source1,
                source2,
                source3
            ));
        }
    }
}
